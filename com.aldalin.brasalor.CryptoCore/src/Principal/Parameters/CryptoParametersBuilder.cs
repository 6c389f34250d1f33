/*
 * Turns a parameter string into CryptoParameters through a ParameterStringParser configured with
 * fifteen member mappings, each linking a CryptoParameters member to itself. Default values are
 * optional. UseDefaultValuesIfNecessary must be called before Build for them to be passed to the
 * parser, and Build passes null otherwise. The builder holds no per-call state besides the
 * defaults, so it can build several times.
 */
using System.Collections.Generic;
using com.aldalin.brasalor.Commons.ParameterStrings;

namespace com.aldalin.brasalor.CryptoCore.Principal.Parameters
{
    public class CryptoParametersBuilder
    {
        private ParameterStringParser<CryptoParameters> Parser { get; set; }

        /// <summary>
        /// Null until UseDefaultValuesIfNecessary is called; the same dictionary is handed to every
        /// later Build.
        /// </summary>
        private Dictionary<string, object> DefaultParameterValues { get; set; }

        public CryptoParametersBuilder()
        {
            // AcceptEmptyMemberValue is switched on for this parser, and the mapping list fixes
            // which CryptoParameters members the string can set.
            Parser = new ParameterStringParser<CryptoParameters>()
                        {
                            AcceptEmptyMemberValue = true
                        }.AddMemberMapping(x => x.Provider, x => x.Provider)
                         .AddMemberMapping(x => x.KeystorePath, x => x.KeystorePath)
                         .AddMemberMapping(x => x.DefaultKeyUID, x => x.DefaultKeyUID)
                         .AddMemberMapping(x => x.DefaultPIN, x => x.DefaultPIN)
                         .AddMemberMapping(x => x.UseCSPToVerifyData, x => x.UseCSPToVerifyData)
                         .AddMemberMapping(x => x.UseCSPToSignData, x => x.UseCSPToSignData)
                         .AddMemberMapping(x => x.JavaHomePath, x => x.JavaHomePath)
                         .AddMemberMapping(x => x.JarsClassPath, x => x.JarsClassPath)
                         .AddMemberMapping(x => x.JvmOptions, x => x.JvmOptions)
                         .AddMemberMapping(x => x.Container, x => x.Container)
                         .AddMemberMapping(x => x.StoreLocation, x => x.StoreLocation)
                         .AddMemberMapping(x => x.CryptoServiceUrl, x => x.CryptoServiceUrl)
                         .AddMemberMapping(x => x.DefaultINN, x => x.DefaultINN)
                         .AddMemberMapping(x => x.CAStorePath, x => x.CAStorePath)
                         .AddMemberMapping(x => x.UseNCALayer, x => x.UseNCALayer);
        }
        /// <summary>
        /// Replaces any earlier dictionary rather than merging with it, and returns the builder so
        /// Build can follow in one chain.
        /// </summary>
        public CryptoParametersBuilder UseDefaultValuesIfNecessary(Dictionary<string, object> defaultParametersValues)
        {
            DefaultParameterValues = defaultParametersValues;
            return this;
        }

        /// <summary>
        /// Each call parses the string anew, so separate calls return separate CryptoParameters
        /// objects.
        /// </summary>
        public CryptoParameters Build(string connectionString)
        {
            return Parser.Parse(connectionString, DefaultParameterValues);
        }
    }
}
