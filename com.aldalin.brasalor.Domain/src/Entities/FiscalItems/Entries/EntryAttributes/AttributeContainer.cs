using System;
namespace com.aldalin.brasalor.Domain.Entities.FiscalItems.Entries.EntryAttributes
{
    using com.aldalin.brasalor.Commons.Helpers.Collections.Generic;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Класс, содержащий набор атрибутов финансовой операции и реализиющий операции 
    /// управления набором атрибутов
    /// </summary>
    public class AttributeContainer
    {
        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public AttributeContainer()
        {
            // Starts empty, so the string form and the checks work before any attribute is set.
            AttributeCollection = new List<EntryAttributeBase>();
        }

        /// <summary>
        /// Коллекция атрибутов
        /// </summary>
        public List<EntryAttributeBase> AttributeCollection { get; private set; }

        /// <summary>
        /// Установка атрибутов для финансовой операции
        /// </summary>
        /// <param name="attributes">Атрибуты</param>
        /// <returns>Метод ничего не возвращает</returns>
        public void SetAttributes(params EntryAttributeBase[] attributes)
        {
            // A new list replaces the old one instead of clearing it, so a list returned by an
            // earlier GetAttributes call stops changing along with the container.
            AttributeCollection = new List<EntryAttributeBase>();
            AddAttributes(attributes);
        }

        /// <summary>
        /// Установка атрибутов для финансовой операции
        /// </summary>
        /// <param name="attributes">Атрибуты</param>
        /// <returns>Метод ничего не возвращает</returns>
        public void AddAttributes(params EntryAttributeBase[] attributes)
        {
            // A null array throws here; null items are skipped, which drops the unknown codes that
            // parsing turns into nulls.
            foreach (var attribute in attributes)
            {
                if (attribute != null) AttributeCollection.Add(attribute);
            }
        }

        /// <summary>
        /// Проверка акрибутов, установленных для финанс операции 
        /// на совпадение с атрибутами, переданными как параметры
        /// </summary>
        /// <param name="attributes">Атрибуты для проверки</param>
        /// <returns>Флаг, показывающий, есть ли все атрибуты в финанс операции</returns>
        public bool HasAttributes(params EntryAttributeBase[] attributes)
        {
            // Uses the code-based Equals, so any instance with the same code counts as present.
            return attributes.All(x => AttributeCollection.Any(attribute => attribute.Equals(x)));
        }

        /// <summary>
        /// Преобразовать атрибуты в строку
        /// </summary>
        /// <returns></returns>
        public string GetStringRepresentation()
        {
            return AttributeCollection.ToString<EntryAttributeBase, string>(x => x.Code);
        }

        /// <summary>
        /// Получить атрибуты из строки
        /// </summary>
        /// <param name="value"></param>
        public void ParseStringRepresentation(string value)
        {
            // Reading and writing use the same ", " separator, so codes must not contain it. Empty
            // pieces are removed, so "" gives no attributes; a null value throws.
            var codes = value.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            var attributes = codes.Select(EntryAttributes.GetByCode).ToArray();

            SetAttributes(attributes);
        }
    }
}
