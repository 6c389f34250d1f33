/*
 * Declares P/Invoke bindings to Windows CryptoAPI functions in advapi32.dll and certificate
 * functions in crypt32.dll, with the flag and parameter constants passed to them. Callers acquire
 * a provider context with CryptAcquireContext and create hashes or get keys from it. They release
 * each handle with CryptDestroyHash, CryptDestroyKey, CryptReleaseContext or
 * CertFreeCertificateContext. Every import sets SetLastError, so after a false return the Windows
 * error code can be read with Marshal.GetLastWin32Error. Functions that take a buffer with a
 * length by reference follow the CryptoAPI pattern: pass null to learn the required size, then
 * allocate and call again.
 */
using System;
using System.Runtime.InteropServices;
using static com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography.Structs;

namespace com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography
{
    public class CryptoApi
    {
        /// <summary>
        /// unchecked is needed because 0xF0000000 exceeds int.MaxValue; the cast keeps the bit
        /// pattern and yields a negative int.
        /// </summary>
        public const int CRYPT_VERIFYCONTEXT = unchecked((int) 0xF0000000);
        public const int CRYPT_MACHINE_KEYSET = 0x20;
        /// <summary>
        /// dwParam code for CryptGetHashParam and CryptSetHashParam that selects the hash value
        /// itself.
        /// </summary>
        public const int HP_HASHVAL = 0x2;
        /// <summary>
        /// KP_ values are dwParam codes for CryptGetKeyParam.
        /// </summary>
        public const int KP_ALGID = 7;
        public const int KP_KEYLEN = 9;
        public const int KP_CERTIFICATE = 26;
        /// <summary>
        /// dwParam code for CryptGetProvParam.
        /// </summary>
        public const int PP_VERSION = 5;
        /// <summary>
        /// dwBlobType for CryptExportKey.
        /// </summary>
        public const int PUBLICKEYBLOB = 0x6;

        /// <summary>
        /// With CharSet.Auto the container and provider names are marshaled as UTF-16 and the
        /// wide-character entry point is bound.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptAcquireContext(ref IntPtr hProv, String pszContainer, String pszProvider, Int32 dwProvType, Int32 dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptCreateHash(IntPtr hProv, Int32 algid, IntPtr hKey, Int32 dwFlags, ref IntPtr phHash);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptDestroyKey(IntPtr hKey);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptExportKey(IntPtr hKey, IntPtr hExpKey, Int32 dwBlobType, Int32 dwFlags, Byte[] pbData, ref Int32 pdwDataLen);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGenKey(IntPtr hProv, Int32 algid, Int32 dwFlags, ref IntPtr phKey);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetHashParam(IntPtr hHash, Int32 dwParam, Byte[] pbData, ref Int32 pdwDataLen, Int32 dwFlags);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetUserKey(IntPtr hProv, Int32 dwKeySpec, ref IntPtr phUserKey);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool CryptHashData(IntPtr hHash, Byte[] pbData, Int32 dwDataLen, Int32 dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptImportKey(IntPtr hProv, Byte[] pbData, Int32 dwDataLen, IntPtr hPubKey, Int32 dwFlags, ref IntPtr phKey);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptReleaseContext(IntPtr hProv, Int32 dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptSetHashParam(IntPtr hHash, Int32 dwParam, Byte[] pbData, Int32 dwFlags);

        /// <summary>
        /// The buffer is marked In and Out so that data the provider writes into it is copied back
        /// to the caller.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetProvParam(IntPtr hProv, Int32 dwParam, [In][Out] Byte[] pbData, ref Int32 dwDataLen, Int32 dwFlags);

        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool CryptSetProvParam(IntPtr hProv, Int32 dwParam, Byte[] pbData, Int32 dwFlags);

        /// <summary>
        /// Without a CharSet the description string is marshaled as ANSI.
        /// </summary>
        [DllImport("Advapi32.dll", SetLastError = true)]
        public static extern bool CryptSignHash(IntPtr hHash, Int32 dwKeySpec, String sDescription, Int32 dwFlags, Byte[] pbSignature, ref Int32 pdwSigLen);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptVerifySignature(IntPtr hHash, Byte[] pbSignature, Int32 dwSigLen, IntPtr hPubKey, String sDescription, Int32 dwFlags);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptDestroyHash(IntPtr hHash);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptGetKeyParam(IntPtr hKey, Int32 dwParam, Byte[] pbData, ref Int32 pdwDataLen, Int32 dwFlags);

        /// <summary>
        /// The structure from Structs is passed by ref, so native code receives a pointer to it.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptImportPublicKeyInfo(IntPtr hCryptProv, Int32 dwCertEncodingType, ref CERT_PUBLIC_KEY_INFO pInfo, ref IntPtr phKey);

        /// <summary>
        /// Returns IntPtr.Zero on failure; any context returned must later be freed with
        /// CertFreeCertificateContext.
        /// </summary>
        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern IntPtr CertCreateCertificateContext(Int32 dwCertEncodingType, Byte[] pbCertEncoded, Int32 cbCertEncoded);

        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CertFreeCertificateContext(IntPtr pCertContext);

        /// <summary>
        /// Unsigned-parameter overload of the same native CryptGetKeyParam.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        public static extern bool CryptGetKeyParam(IntPtr hKey, UInt32 dwParam, Byte[] pbData, ref UInt32 pdwDataLen, UInt32 dwFlags);
    }
}
