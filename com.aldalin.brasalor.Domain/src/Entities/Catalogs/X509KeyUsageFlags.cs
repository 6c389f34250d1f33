/*
 * Bit flags for X.509 key usage; values combine with bitwise OR, and None is zero.
 */
using System;

namespace com.aldalin.brasalor.Domain.Entities.Catalogs
{
    /// <summary>
    /// Дополнительные параметры X.509 сертификата
    /// </summary>
    [Flags]
    public enum X509KeyUsageFlags
    {
        None = 0,

        EncipherOnly = 1,

        CrlSign = 2,

        KeyCertSign = 4,

        KeyAgreement = 8,

        DataEncipherment = 16,

        KeyEncipherment = 32,

        NonRepudiation = 64,

        DigitalSignature = 128,

        /// <summary>
        /// Jumps to 32768, so bits 256 through 16384 are not defined here.
        /// </summary>
        DecipherOnly = 32768
    }
}
