using Newtonsoft.Json;

namespace com.aldalin.brasalor.Commons.Serialization.JSON
{
    /// <summary>
    /// Helper para serialização e deserialização de objetos em arquivos de texto JSON
    /// </summary>
    public class JSONSerializationHelper
    {
        /// <summary>
        /// Define as configurações do serializador do <see cref="JSONSerializationHelper"/>
        /// </summary>
        public JsonSerializerSettings SerializerSettings { get; }

        /// <summary>
        /// Inicializa o helper do serializador para JSON <see cref="JSONSerializationHelper" />
        /// </summary>
        public JSONSerializationHelper()
        {
            SerializerSettings = new JsonSerializerSettings();
        }

        /// <summary>
        /// Inicializa o helper do serializador para JSON com opções de configuração <see cref="JSONSerializationHelper" />
        /// </summary>
        public JSONSerializationHelper(JsonSerializerSettings serializerSettings)
        {
            // The settings instance is kept by reference, not copied, so later changes to it also
            // change how this helper reads and writes.
            SerializerSettings = serializerSettings;
        }

        /// <summary>
        /// Inicializa o helper do serializador para JSON com opções de formatação <see cref="JSONSerializationHelper" />
        /// </summary>
        /// <param name="useFormating">Indica se deve utilizar formatação no JSON serializado</param>
        public JSONSerializationHelper(bool useFormating) : this()
        {
            // Only true changes anything. False keeps the default compact output, with no line
            // breaks or indentation.
            if (useFormating)
            {
                SerializerSettings.Formatting = Formatting.Indented;
            }
        }

        /// <summary>
        /// Serializa uma entidade em um arquivo de texto JSON
        /// </summary>
        /// <param name="entity">Entidade para ser serializada</param>
        /// <returns>Conteúdo serializado em formato JSON</returns>
        public string Serialize(object entity)
        {
            // Options come only from SerializerSettings, so changes made after construction apply
            // to the next call.
            return JsonConvert.SerializeObject(entity, this.SerializerSettings);
        }

        /// <summary>
        /// Deserializa um texto JSON para a entidade
        /// </summary>
        /// <typeparam name="T">Tipo de entidade de retorno</typeparam>
        /// <param name="serializedEntity">Texto a ser deserializado</param>
        /// <returns>Entidade de retorno</returns>
        public T Deserialize<T>(string serializedEntity)
        {
            return (T)JsonConvert.DeserializeObject(serializedEntity, typeof(T), this.SerializerSettings);
        }

        /// <summary>
        /// Deserializa um texto JSON para um objeto
        /// </summary>
        /// <param name="serializedEntity">Texto a ser deserializado</param>
        /// <returns>Objeto de retorno</returns>
        public object Deserialize(string serializedEntity)
        {
            // Without a target type, the result's shape follows the text. JSON objects and arrays
            // come back as JObject and JArray, and plain values come back as primitives.
            return JsonConvert.DeserializeObject(serializedEntity, this.SerializerSettings);
        }
    }
}
