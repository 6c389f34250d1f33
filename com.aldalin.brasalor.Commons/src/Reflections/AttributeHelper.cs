using System;
using System.Reflection;


namespace com.aldalin.brasalor.Commons.Reflections
{
    /// <summary>
    /// Auxiliar em operações com atributos de objetos
    /// </summary>
    public static class AttributeHelper
    {
        /// <summary>
        /// Extrai um atributo de um assembly
        /// </summary>
        /// <typeparam name="T">Tipo do atributo</typeparam>
        /// <param name="source">Assembly a ser avaliado</param>
        /// <returns>Atributo extraído do assembly enviado</returns>
        public static T GetAttribute<T>(this Assembly source) where T : Attribute
        {
            // Assembly attributes are looked up without inheritance. The result is null when the
            // attribute is absent.
            return FetchAttribute<T>(source);
        }

        /// <summary>
        /// Extrai um atributo de nivel de classe
        /// </summary>
        /// <typeparam name="T">Tipo do atributo</typeparam>
        /// <param name="source">Tipo contendo o atributo desejado</param>
        /// <param name="inherit">Informa se deve ou não considerar atributos de herança</param>
        /// <returns>Atributo extraído da classe enviada</returns>
        public static T GetAttribute<T>(this Type source, bool? inherit = null) where T : Attribute
        {
            // When inherit is left null, the Inherited flag from T's AttributeUsage decides
            // whether base classes are searched. An explicit value overrides it.
            return FetchAttribute<T>(source, inherit ?? FetchAttributeUsageOf<T>().Inherited);
        }

        /// <summary>
        /// Lança uma busca pelo atributo <see cref="AttributeUsageAttribute"/> que define regras de aplicação de um atributo
        /// </summary>
        /// <typeparam name="T">Tipo de atributo a ser verificado</typeparam>
        /// <returns>Regras de utilização do atributo <typeparamref name="T"/></returns>
        /// <exception cref="ArgumentException"/>
        private static AttributeUsageAttribute FetchAttributeUsageOf<T>()
            where T : Attribute
        {
            // Base classes of T are searched too, so a derived attribute type without its own
            // AttributeUsage takes its base's rules.
            return FetchAttribute<AttributeUsageAttribute>(typeof(T), true) ?? throw new ArgumentException();
        }

        private static T FetchAttribute<T>(this Assembly source)
            where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(source, typeof(T), inherit: false);
        }

        private static T FetchAttribute<T>(this Type source, bool inherit)
            where T : Attribute
        {
            // Returns null when absent. More than one matching instance makes GetCustomAttribute
            // throw AmbiguousMatchException.
            return (T)Attribute.GetCustomAttribute(source, typeof(T), inherit);
        }
    }
}
