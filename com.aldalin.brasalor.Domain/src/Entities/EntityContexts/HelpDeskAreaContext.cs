namespace com.aldalin.brasalor.Domain.Entities.EntityContexts
{
    /// <summary>
    /// Контекст сущностей РМТС
    /// </summary>
    public class HelpDeskAreaContext : EntityContext
    {
        #region конструкторы и мутаторы класса

        /// <summary>
        /// Стандартный конструктор
        /// </summary>
        public HelpDeskAreaContext()
        {
            // This fixed text is the default description given to every context of this kind.
            Description = "Контекст сущностей РМТС";
        }

        #endregion
    }
}
