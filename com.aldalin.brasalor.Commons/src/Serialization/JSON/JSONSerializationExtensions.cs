namespace com.aldalin.brasalor.Commons.Serialization.JSON
{
    /// <summary>
    /// Extensões para serialização e deserialização de objetos
    /// </summary>
    public static class JSONSerializationExtensions
    {
        /// <summary>
        /// Serializa uma entidade em um arquivo de texto JSON
        /// </summary>
        /// <typeparam name="T">Tipo de entidade</typeparam>
        /// <param name="source">Entidade para ser serializada</param>
        /// <returns>Conteúdo serializado em formato JSON</returns>
        public static string SerializeToJSON<T>(this T source)
        {
            // A new helper with default settings is built on every call, so calls share no state.
            // The object is written by its runtime type, not by T.
            return new JSONSerializationHelper().Serialize(source);
        }

        /// <summary>
        /// Serializa uma entidade em um arquivo de texto JSON
        /// </summary>
        /// <typeparam name="T">Tipo de entidade</typeparam>
        /// <param name="source">Entidade para ser serializada</param>
        /// <param name="useFormating">Informa se deve ou não formatar o JSON</param>
        /// <returns>Conteúdo serializado em formato JSON</returns>
        public static string SerializeToJSON<T>(this T source, bool useFormating)
        {
            // Passing false produces the same compact text as the overload above.
            return new JSONSerializationHelper(useFormating).Serialize(source);
        }

        /// <summary>
        /// Deserializa um texto JSON para a entidade
        /// </summary>
        /// <typeparam name="T">Tipo de entidade de retorno</typeparam>
        /// <param name="source">Texto a ser deserializado</param>
        /// <returns>Entidade de retorno</returns>
        public static T DeserializeFromJSON<T>(this string source)
        {
            // Default settings, so both compact and indented text are read.
            return new JSONSerializationHelper().Deserialize<T>(source);
        }
    }
}
