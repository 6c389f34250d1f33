namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters
{
    using com.aldalin.brasalor.Commons.ParameterStrings;

    /// <summary>
    /// Сериализатор параметров подписи.
    /// </summary>
    public class CryptoParametersSerializer
    {
        /// <summary>
        /// Построитель строки с параметрами для передачи параметров подписи дочерних процессам.
        /// </summary>
        private ParameterStringBuilder<CryptoParameters> Builder { get; set; }

        /// <summary>
        /// Конструктор с параметрами по умолчанию.
        /// </summary>
        public CryptoParametersSerializer()
        {
            // Each string is the key for that member in the parameter string passed to child
            // processes. Renaming a key, or a property without updating its mapping, breaks the
            // hand-off unless the reading side changes too.
            this.Builder = new ParameterStringBuilder<CryptoParameters>()
                    .AddMemberMapping(x => x.Provider, "Provider")
                    .AddMemberMapping(x => x.KeystorePath, "KeystorePath")
                    .AddMemberMapping(x => x.DefaultKeyUID, "DefaultKeyUID")
                    .AddMemberMapping(x => x.DefaultPIN, "DefaultPIN")
                    .AddMemberMapping(x => x.UseCSPToVerifyData, "UseCSPToVerifyData")
                    .AddMemberMapping(x => x.UseCSPToSignData, "UseCSPToSignData")
                    .AddMemberMapping(x => x.JarsClassPath, "JarsClassPath")
                    .AddMemberMapping(x => x.JvmOptions, "JvmOptions")
                    .AddMemberMapping(x => x.Container, "Container")
                    .AddMemberMapping(x => x.StoreLocation, "StoreLocation");
        }

        /// <summary>
        /// Сериализация параметров до строки.
        /// </summary>
        /// <param name="cryptoParameters">Параметры подписи.</param>
        /// <returns>Строка параметров в строковом виде.</returns>
        public string Serialize(CryptoParameters cryptoParameters)
        {
            // The result contains the PIN in the same string as the other parameters, so it should
            // be handled as carefully as the PIN itself.
            return this.Builder.Build(cryptoParameters);
        }
    }
}
