using System;
using System.Globalization;

namespace com.aldalin.brasalor.Commons.Helpers.CommonObjects
{
    /// <summary>
    /// Extensões para objetos primitivos <see cref="Int32"/>
    /// </summary>
    public static class IntegerExtensions
    {
        /// <summary>
        /// Executa um método <see cref="Int32.ToString()"/> usando o <see cref="CultureInfo"/> invariante
        /// </summary>
        /// <param name="source">Objeto <see cref="Int32"/> source</param>
        /// <returns>Valor de <see cref="String"/> formatado com a cultura invariante</returns>
        public static string ToStringInvariant(this Int32 source)
        {
            // The output does not depend on the thread's culture. For example, -1234 always gives
            // "-1234".
            return source.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Executa um método <see cref="Int32.ToString()"/> usando o <see cref="CultureInfo"/> invariante
        /// </summary>
        /// <param name="source">Objeto <see cref="Int32"/> source</param>
        /// <returns>Valor de <see cref="String"/> formatado com a cultura invariante</returns>
        public static string ToStringInvariant(this Int32? source)
        {
            // A null input returns null, not an empty string.
            return source.HasValue ? source.Value.ToStringInvariant() : default(string);
        }

        /// <summary>
        /// Executa um método <see cref="Int32.ToString()"/> usando o <see cref="CultureInfo"/> invariante
        /// </summary>
        /// <param name="source">Objeto <see cref="Int32"/> source</param>
        /// <param name="format">Valor contendo as máscara de formatação</param>
        /// <returns>Valor de <see cref="String"/> formatado com a cultura invariante</returns>
        public static string ToStringInvariant(this Int32 source, string format)
        {
            // For example, 1234567 with "N0" gives "1,234,567" here, where pt-BR settings would
            // give "1.234.567". A null or empty format acts like "G", and an invalid format throws
            // FormatException.
            return source.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Executa um método <see cref="Int32.ToString()"/> usando o <see cref="CultureInfo"/> invariante
        /// </summary>
        /// <param name="source">Objeto <see cref="Int32"/> source</param>
        /// <param name="format">Valor contendo as máscara de formatação</param>
        /// <returns>Valor de <see cref="String"/> formatado com a cultura invariante</returns>
        public static string ToStringInvariant(this Int32? source, string format)
        {
            // A null input returns null without applying the format.
            return source.HasValue ? source.Value.ToStringInvariant(format) : default(string);
        }
    }
}
