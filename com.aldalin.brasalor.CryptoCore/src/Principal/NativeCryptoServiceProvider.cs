/*
 * Wraps Windows CryptoAPI calls for one provider and key container. It computes hashes, signs data
 * and digests, exports the public key and its certificate, checks signatures against a
 * certificate, and queries the provider. Every operation opens its own provider context through
 * GetProviderContext and acquires any hash or key handles it needs. It releases them in a finally
 * block in reverse order, so no native handle outlives a call. Signing data means hashing and then
 * SignHash; verifying data means hashing and then VerifyHashSignature, after
 * ImportPublicKeyCertificate has turned the certificate into a public key blob.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using com.aldalin.brasalor.Commons.Helpers.Objects;
using com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography;
using static com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography.Structs;

namespace com.aldalin.brasalor.CryptoCore.Principal {
    /// <summary>
    /// Both constructors are protected, so instances come only from derived classes, which fix the
    /// provider name, type and key store choice.
    /// </summary>
    public class NativeCryptoServiceProvider {
        /// <summary>
        /// Algorithm id of every hash object this class creates, whether the digest is computed
        /// here or supplied by the caller.
        /// </summary>
        private const int CALG_GR3411 = 0x801E;
        private const int CERT_ENCODING_TYPE = 0x10001;
        /// <summary>
        /// Provider parameter id under which GetProviderContext sends the container password.
        /// </summary>
        private const int PP_SIGNATURE_PIN = 33;
        /// <summary>
        /// VerifyHashSignature turns this error into a false result instead of an exception.
        /// </summary>
        private const int NTE_BAD_SIGNATURE = unchecked((int) 0x80090006);
        /// <summary>
        /// IsCryptoProviderInstalled treats this error as "provider not present" and returns false.
        /// </summary>
        private const int NTE_KEYSET_NOT_DEF = unchecked((int) 0x80090019);

        /// <summary>
        /// These properties are set only by the constructors. With the three-argument constructor,
        /// the container name and password stay null, so GetProviderContext passes a null container
        /// name and sets no PIN.
        /// </summary>
        string ProviderName { get; set; }
        int ProviderType { get; set; }
        string KeyContainerName { get; set; }
        string KeyContainerPassword { get; set; }
        bool UseMachineKeyStore { get; set; }

        protected NativeCryptoServiceProvider(string providerName, int providerType, bool useMachineKeyStore) {
            ProviderName = providerName;
            ProviderType = providerType;
            UseMachineKeyStore = useMachineKeyStore;
        }

        protected NativeCryptoServiceProvider(
            string providerName,
            int providerType,
            string containerName,
            string containerPassword,
            bool useMachineKeyStore) : this(providerName, providerType, useMachineKeyStore) {
            KeyContainerName = containerName;
            KeyContainerPassword = containerPassword;
        }

        /// <summary>
        /// Hashes in a verify-only context, so no private key or PIN is needed; the container name
        /// is still passed to the acquire call.
        /// </summary>
        public virtual byte[] ComputeHash(byte[] sourceData) {
            return ComputeHash(
                ProviderName,
                ProviderType,
                KeyContainerName,
                CryptoApi.CRYPT_VERIFYCONTEXT,
                CALG_GR3411,
                sourceData,
                UseMachineKeyStore);
        }

        /// <summary>
        /// Computes the digest first and then signs it with the container's private key; see the
        /// private SignData.
        /// </summary>
        public virtual byte[] SignData(byte[] sourceData) {
            return SignData(
                ProviderName,
                ProviderType,
                KeyContainerName,
                KeyContainerPassword,
                0,
                CALG_GR3411,
                sourceData,
                UseMachineKeyStore);
        }

        /// <summary>
        /// The supplied digest is loaded as the value of a new hash object and is not hashed again.
        /// </summary>
        public virtual byte[] SignHash(byte[] hash) {
            return SignHash(
                ProviderName,
                ProviderType,
                KeyContainerName,
                KeyContainerPassword,
                0,
                CALG_GR3411,
                hash,
                UseMachineKeyStore);
        }

        public virtual byte[] ExportPublicKeyCertificate() {
            return ExportPublicKeyCertificate(
                ProviderName,
                ProviderType,
                KeyContainerName,
                KeyContainerPassword,
                0,
                UseMachineKeyStore);
        }

        public virtual byte[] ExportPublicKey() {
            return ExportPublicKey(
                ProviderName,
                ProviderType,
                KeyContainerName,
                KeyContainerPassword,
                0,
                UseMachineKeyStore);
        }

        /// <summary>
        /// The certificate is reduced to a public key blob in one context and imported again in the
        /// verification context. A mismatching signature gives false; other failures throw.
        /// </summary>
        public virtual bool VerifyData(byte[] sourceData, byte[] signature, byte[] publicKeyCertificate) {
            var publicKey = ImportPublicKeyCertificate(ProviderName, ProviderType, publicKeyCertificate,
                UseMachineKeyStore);
            return VerifyDataWithPublicKey(sourceData, signature, publicKey);
        }

        public virtual bool VerifyHash(byte[] hash, byte[] signature, byte[] publicKeyCertificate) {
            var publicKey = ImportPublicKeyCertificate(ProviderName, ProviderType, publicKeyCertificate,
                UseMachineKeyStore);
            return VerifyHashWithPublicKey(hash, signature, publicKey);
        }

        /// <summary>
        /// Reads the length of the container's own key as the provider reports it.
        /// </summary>
        public virtual int GetKeySize() {
            return GetKeySize(ProviderName, ProviderType, KeyContainerName, KeyContainerPassword, 0,
                UseMachineKeyStore);
        }

        public virtual int GetCryptoProviderVersion() {
            return GetCryptoProviderVersion(ProviderName, ProviderType, UseMachineKeyStore);
        }

        /// <summary>
        /// Only the provider name and type are checked; the key store setting is not used here.
        /// </summary>
        public virtual bool IsInstalled() {
            return IsCryptoProviderInstalled(ProviderName, ProviderType);
        }

        /// <summary>
        /// Only a public key is used, so a verify-only context is enough.
        /// </summary>
        private bool VerifyDataWithPublicKey(byte[] sourceData, byte[] signature, byte[] publicKey) {
            return VerifyDataSignature(
                ProviderName,
                ProviderType,
                CryptoApi.CRYPT_VERIFYCONTEXT,
                CALG_GR3411,
                sourceData,
                signature,
                publicKey,
                UseMachineKeyStore);
        }

        private bool VerifyHashWithPublicKey(byte[] hash, byte[] signature, byte[] publicKey) {
            return VerifyHashSignature(
                ProviderName,
                ProviderType,
                CryptoApi.CRYPT_VERIFYCONTEXT,
                CALG_GR3411,
                hash,
                signature,
                publicKey,
                UseMachineKeyStore);
        }

        /// <summary>
        /// Computes a digest with the usual two-call pattern: the first query gives the length, the
        /// second fills a buffer of that length. No password is passed, so no PIN is set on this
        /// context.
        /// </summary>
        private static byte[] ComputeHash(
            string providerName,
            int providerType,
            string keyContainerName,
            int flags,
            int algorithmId,
            byte[] sourceData,
            bool useMachineKeyStore) {
            // The provider is acquired before the try. If acquiring throws, nothing is held yet;
            // GetProviderContext frees its own handle on a PIN failure.
            var hProv = GetProviderContext(providerName, providerType, keyContainerName,
                null, flags, useMachineKeyStore);
            var hHash = IntPtr.Zero;

            try {
                if (!CryptoApi.CryptCreateHash(hProv, algorithmId, IntPtr.Zero, 0, ref hHash)) {
                    throw new Win32Exception("Ошибка создания хэша");
                }

                if (!CryptoApi.CryptHashData(hHash, sourceData, sourceData.Length, 0)) {
                    throw new Win32Exception("Произошла ошибка инициализации хэша данных");
                }

                var pbMessageDigestSize = 0;
                //получаем размер хэша 
                if (!CryptoApi.CryptGetHashParam(hHash, CryptoApi.HP_HASHVAL, null, ref pbMessageDigestSize, 0)) {
                    throw new Win32Exception("Произошла ошибка вычисления хэша данных");
                }

                // A zero length is treated as a failure, so an empty digest is never returned.
                if (pbMessageDigestSize == 0) {
                    throw new Win32Exception("Произошла ошибка вычисления хэша данных");
                }

                var pbMessageDigest = new byte[pbMessageDigestSize];

                if (!CryptoApi.CryptGetHashParam(hHash, CryptoApi.HP_HASHVAL, pbMessageDigest,
                    ref pbMessageDigestSize, 0)) {
                    throw new Win32Exception("Произошла ошибка вычисления хэша данных");
                }

                return pbMessageDigest;
            }
            finally {
                // The hash is destroyed before the provider context that owns it. Both helpers
                // skip zero handles, so cleanup also works when CryptCreateHash failed.
                ReleaseHashContext(hHash);
                ReleaseProviderContext(hProv);
            }
        }

        private static byte[] SignData(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            int algorithmId,
            byte[] sourceData,
            bool useMachineKeyStore) {
            // The digest is always computed with CALG_GR3411 in a verify-only context; the
            // algorithmId argument is used only for the hash object inside SignHash.
            var messageDigest = ComputeHash(providerName, providerType, keyContainerName,
                CryptoApi.CRYPT_VERIFYCONTEXT, CALG_GR3411, sourceData, useMachineKeyStore);

            return SignHash(providerName, providerType, keyContainerName, keyContainerPassword, flags, algorithmId,
                messageDigest, useMachineKeyStore);
        }

        private static byte[] SignHash(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            int algorithmId,
            byte[] hash,
            bool useMachineKeyStore) {
            // This context opens the real container and, when a password is set, receives the PIN
            // needed for the private key.
            var hProv = GetProviderContext(providerName, providerType, keyContainerName,
                keyContainerPassword, flags, useMachineKeyStore);
            var hHash = IntPtr.Zero;
            var hKey = IntPtr.Zero;

            try {
                if (!CryptoApi.CryptCreateHash(hProv, algorithmId, IntPtr.Zero, 0, ref hHash)) {
                    throw new Win32Exception("Ошибка создания хэша");
                }

                // Loading HP_HASHVAL puts the caller's digest into the hash object, so
                // CryptSignHash signs exactly those bytes.
                if (!CryptoApi.CryptSetHashParam(hHash, CryptoApi.HP_HASHVAL, hash, 0)) {
                    throw new Win32Exception("Произошла ошибка задания параметров хэша");
                }

                //получаем закрытый ключ
                if (!CryptoApi.CryptGetUserKey(hProv, 0, ref hKey)) {
                    throw new Win32Exception("Произошла ошибка получения ключа");
                }

                //получаем информацию о ключе
                var pcbData = 0;
                // Reads the key's algorithm id with a size query followed by a fill. The first
                // four bytes of the result are then read as an int.
                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_ALGID, null, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения параметров ключа");
                }

                var data = new byte[pcbData];
                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_ALGID, data, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения параметров ключа");
                }

                var pbSignatureSize = 0;

                // Macros.GetKeyNumber maps the algorithm id of the key to the key number that both
                // CryptSignHash calls receive.
                var keyNumber = Macros.GetKeyNumber(BitConverter.ToInt32(data, 0));

                // The first call with a null buffer only reports the signature length, which sizes
                // pbSignature.
                if (!CryptoApi.CryptSignHash(hHash, keyNumber, null, 0, null, ref pbSignatureSize)) {
                    throw new Win32Exception("Произошла ошибка подписания хэша");
                }

                var pbSignature = new byte[pbSignatureSize];

                if (!CryptoApi.CryptSignHash(hHash, keyNumber, null, 0, pbSignature, ref pbSignatureSize)) {
                    throw new Win32Exception("Произошла ошибка подписания хэша");
                }

                return pbSignature;
            }
            finally {
                // Handles are released in reverse order of acquisition: hash, key, then the
                // provider that owns them.
                ReleaseHashContext(hHash);
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        /// <summary>
        /// Lists container names by calling CryptGetProvParam again and again on a verify-only
        /// context that has no container.
        /// </summary>
        public List<string> GetContainers() {
            var hProv = GetProviderContext(ProviderName, ProviderType, null,
                null, CryptoApi.CRYPT_VERIFYCONTEXT, UseMachineKeyStore);
            var result = new List<string>();

            try {
                // One fixed 1000-byte buffer is reused for every name.
                var pbData = new byte[1000];
                var pcbDataLength = pbData.Length;

                // The first call passes flag 1 and every later call passes 0. The loop ends at the
                // first call that returns false and returns the names gathered so far.
                var dwFlags = 1;

                while (CryptoApi.CryptGetProvParam(hProv, 2, pbData, ref pcbDataLength, dwFlags)) {
                    dwFlags = 0;
                    // Each call overwrites the length with the number of bytes it wrote, so the
                    // length is restored before the next read.
                    pcbDataLength = 1000;
                    // Only bytes before the first zero are kept, which drops leftovers from a
                    // longer earlier name. For example, a buffer holding "ab", a zero byte and
                    // then "cd" gives "ab".
                    result.Add(Encoding.ASCII.GetString(pbData.TakeWhile(x => x != 0).ToArray()));
                }
            }
            finally {
                ReleaseProviderContext(hProv);
            }

            return result;
        }

        private static bool VerifyDataSignature(
            string providerName,
            int providerType,
            int flags,
            int algorithmId,
            byte[] sourceData,
            byte[] signature,
            byte[] publicKey,
            bool useMachineKeyStore) {
            // Hashes in a verify-only context with no container, and then checks that digest
            // against the signature.
            var hash = ComputeHash(providerName, providerType, null,
                CryptoApi.CRYPT_VERIFYCONTEXT, CALG_GR3411, sourceData, useMachineKeyStore);

            return VerifyHashSignature(providerName, providerType, CryptoApi.CRYPT_VERIFYCONTEXT,
                CALG_GR3411, hash, signature, publicKey, useMachineKeyStore);
        }

        private static bool VerifyHashSignature(
            string providerName,
            int providerType,
            int flags,
            int algorithmId,
            byte[] hash,
            byte[] signature,
            byte[] publicKey,
            bool useMachineKeyStore) {
            // No container or PIN is needed: the public key comes from the blob, and the context
            // is discarded afterwards.
            var hProv = GetProviderContext(providerName, providerType, null,
                null, flags, useMachineKeyStore);
            var hKey = IntPtr.Zero;
            var hHash = IntPtr.Zero;

            try {
                // The blob is the PUBLICKEYBLOB that ImportPublicKeyCertificate produces. The
                // imported key lives only as long as this context.
                if (!CryptoApi.CryptImportKey(hProv, publicKey, publicKey.Length, IntPtr.Zero, 0, ref hKey)) {
                    throw new Win32Exception("Ошибка импрорта ключа");
                }

                if (!CryptoApi.CryptCreateHash(hProv, algorithmId, IntPtr.Zero, 0, ref hHash)) {
                    throw new Win32Exception("Ошибка создания хэша");
                }

                if (!CryptoApi.CryptSetHashParam(hHash, CryptoApi.HP_HASHVAL, hash, 0)) {
                    throw new Win32Exception("Произошла ошибка задания параметров хэша");
                }

                // A successful check returns true. Otherwise the last Win32 error decides:
                // NTE_BAD_SIGNATURE, meaning the signature does not match, gives false, and any
                // other code is thrown as a Win32Exception that carries that code.
                if (CryptoApi.CryptVerifySignature(hHash, signature, signature.Length, hKey, null, 0))
                    return true;
                var lastError = Marshal.GetLastWin32Error();
                if (lastError == NTE_BAD_SIGNATURE)
                    return false;
                throw new Win32Exception(lastError);
            }
            finally {
                ReleaseHashContext(hHash);
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        /// <summary>
        /// Reads the certificate stored on the container's key through KP_CERTIFICATE, sizing the
        /// buffer first and then filling it.
        /// </summary>
        private static byte[] ExportPublicKeyCertificate(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            bool useMachineKeyStore) {
            var hProv = GetProviderContext(providerName, providerType, keyContainerName,
                keyContainerPassword, flags, useMachineKeyStore);
            var hKey = IntPtr.Zero;


            try {
                if (!CryptoApi.CryptGetUserKey(hProv, 0, ref hKey)) {
                    throw new Win32Exception("Произошла ошибка получения ключа");
                }

                var pcbData = 0;

                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_CERTIFICATE, null, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения сертификата открытого ключа");
                }

                var pbPublicKeyCertificate = new byte[pcbData];

                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_CERTIFICATE, pbPublicKeyCertificate,
                    ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения сертификата открытого ключа");
                }

                return pbPublicKeyCertificate;
            }
            finally {
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        /// <summary>
        /// Exports the container's public key as a PUBLICKEYBLOB. The zero export-key handle means
        /// the blob is not encrypted with another key.
        /// </summary>
        private static byte[] ExportPublicKey(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            bool useMachineKeyStore) {
            var hProv = GetProviderContext(providerName, providerType, keyContainerName,
                keyContainerPassword, flags, useMachineKeyStore);
            var hKey = IntPtr.Zero;


            try {
                if (!CryptoApi.CryptGetUserKey(hProv, 0, ref hKey)) {
                    throw new Win32Exception("Произошла ошибка получения ключа");
                }

                var pcbData = 0;

                if (!CryptoApi.CryptExportKey(hKey, IntPtr.Zero, CryptoApi.PUBLICKEYBLOB, 0, null, ref pcbData)) {
                    throw new Win32Exception("Произошла ошибка экспорта ключа");
                }

                var pbData = new byte[pcbData];

                if (!CryptoApi.CryptExportKey(hKey, IntPtr.Zero, CryptoApi.PUBLICKEYBLOB, 0, pbData, ref pcbData)) {
                    throw new Win32Exception("Произошла ошибка экспорта ключа");
                }

                return pbData;
            }
            finally {
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        private static byte[] ImportPublicKeyCertificate(
            string providerName,
            int providerType,
            byte[] certificate,
            bool useMachineKeyStore) {
            // The certificate is parsed before the try. If parsing fails, there is nothing to free
            // yet and the method throws.
            var pCertContext = CryptoApi.CertCreateCertificateContext(CERT_ENCODING_TYPE, certificate,
                certificate.Length);

            if (pCertContext == IntPtr.Zero) {
                throw new Win32Exception("Произошла ошибка при получении контекста открытого ключа");
            }

            var hProv = IntPtr.Zero;
            var hKey = IntPtr.Zero;

            try {
                // The provider is acquired inside the try, so the certificate context is freed
                // even when acquiring fails. In that case hProv stays zero and its release is
                // skipped.
                hProv = GetProviderContext(providerName, providerType, null, null,
                    CryptoApi.CRYPT_VERIFYCONTEXT, useMachineKeyStore);
                // The native CERT_CONTEXT is copied into managed structs to reach CERT_INFO. Its
                // SubjectPublicKeyInfo is then passed by ref to the import.
                var certContext = (CERT_CONTEXT) Marshal.PtrToStructure(pCertContext, typeof(CERT_CONTEXT));
                var certInfo = (CERT_INFO) Marshal.PtrToStructure(certContext.pCertInfo, typeof(CERT_INFO));

                if (!CryptoApi.CryptImportPublicKeyInfo(hProv, CERT_ENCODING_TYPE,
                    ref certInfo.SubjectPublicKeyInfo, ref hKey)) {
                    throw new Win32Exception("Произошла ошибка импорта публичного ключа");
                }

                var pcbData = 0;

                // The key is exported as bytes because this context and key are destroyed in the
                // finally block below; the bytes outlive them.
                if (!CryptoApi.CryptExportKey(hKey, IntPtr.Zero, CryptoApi.PUBLICKEYBLOB, 0, null, ref pcbData)) {
                    throw new Win32Exception("Произошла ошибка экспорта ключа");
                }

                var pbData = new byte[pcbData];

                if (!CryptoApi.CryptExportKey(hKey, IntPtr.Zero, CryptoApi.PUBLICKEYBLOB, 0, pbData, ref pcbData)) {
                    throw new Win32Exception("Произошла ошибка экспорта ключа");
                }

                return pbData;
            }
            finally {
                ReleaseCertificateContext(pCertContext);
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        private static int GetKeySize(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            bool useMachineKeyStore) {
            var hProv = GetProviderContext(providerName, providerType, keyContainerName,
                keyContainerPassword, flags, useMachineKeyStore);
            var hKey = IntPtr.Zero;

            try {
                if (!CryptoApi.CryptGetUserKey(hProv, 0, ref hKey)) {
                    throw new Win32Exception("Произошла ошибка получения ключа");
                }

                var pcbData = 0;

                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_KEYLEN, null, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения размера ключа");
                }

                var pbData = new byte[pcbData];
                if (!CryptoApi.CryptGetKeyParam(hKey, CryptoApi.KP_KEYLEN, pbData, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения размера ключа");
                }

                // The first four bytes are read in machine byte order; for example, bytes 00 02 00
                // 00 give 512 on little-endian Windows.
                return BitConverter.ToInt32(pbData, 0);
            }
            finally {
                ReleaseKeyContext(hKey);
                ReleaseProviderContext(hProv);
            }
        }

        private static bool IsCryptoProviderInstalled(string providerName, int providerType) {
            var hProv = IntPtr.Zero;
            try {
                if (!CryptoApi.CryptAcquireContext(ref hProv, null, providerName, providerType,
                    CryptoApi.CRYPT_VERIFYCONTEXT)) {
                    // A Win32Exception built right after the failed call records that call's error
                    // code in NativeErrorCode.
                    var lastError = new Win32Exception();
                    if (lastError.NativeErrorCode == NTE_KEYSET_NOT_DEF)
                        return false;
                    throw lastError;
                }
            }
            finally {
                // This finally block runs on every path, returns included. hProv is still zero
                // when acquiring failed, and the release skips it.
                ReleaseProviderContext(hProv);
            }

            return true;
        }

        private static int GetCryptoProviderVersion(string providerName, int providerType, bool useMachineKeyStore) {
            var hProv = GetProviderContext(providerName, providerType, null, null,
                CryptoApi.CRYPT_VERIFYCONTEXT, useMachineKeyStore);

            try {
                var pcbData = 0;

                if (!CryptoApi.CryptGetProvParam(hProv, CryptoApi.PP_VERSION, null, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения версии криптопровайдера");
                }

                var pbData = new byte[pcbData];

                if (!CryptoApi.CryptGetProvParam(hProv, CryptoApi.PP_VERSION, pbData, ref pcbData, 0)) {
                    throw new Win32Exception("Произошла ошибка получения версии криптопровайдера");
                }

                // The provider's version bytes are read as one 32-bit int; for example, bytes 00
                // 04 00 00 give 1024.
                return BitConverter.ToInt32(pbData, 0);
            }
            finally {
                ReleaseProviderContext(hProv);
            }
        }

        /// <summary>
        /// Opens a provider context that the caller owns and must release with
        /// ReleaseProviderContext. The only exception is a PIN failure, where the handle is
        /// released here before throwing.
        /// </summary>
        private static IntPtr GetProviderContext(
            string providerName,
            int providerType,
            string keyContainerName,
            string keyContainerPassword,
            int flags,
            bool useMachineKeyStore) {
            // The machine key set flag is added to the caller's flags; for example,
            // CRYPT_VERIFYCONTEXT becomes CRYPT_VERIFYCONTEXT | CRYPT_MACHINE_KEYSET.
            if (useMachineKeyStore)
                flags |= CryptoApi.CRYPT_MACHINE_KEYSET;

            var hProv = IntPtr.Zero;

            if (!CryptoApi.CryptAcquireContext(ref hProv, keyContainerName, providerName, providerType, flags)) {
                throw new Win32Exception("Произошла ошибка инициализации криптопровайдера '" + providerName + "'");
            }

            // The PIN is sent as NUL-terminated ASCII: "abc" becomes "abc" plus a zero byte, four
            // bytes in all. A password that already ends in NUL is sent unchanged.
            if (keyContainerPassword.IsNotEmpty()) {
                if (!keyContainerPassword.EndsWith("\0"))
                    keyContainerPassword += "\0";

                if (!CryptoApi.CryptSetProvParam(hProv, PP_SIGNATURE_PIN,
                    Encoding.ASCII.GetBytes(keyContainerPassword), 0)) {
                    // The exception is built before the release call, so it keeps the error code
                    // of the failed CryptSetProvParam rather than that of CryptReleaseContext.
                    var error = new Win32Exception("Произошла ошибка установки параметров криптопровайдера");
                    ReleaseProviderContext(hProv);
                    throw error;
                }
            }

            return hProv;
        }

        /// <summary>
        /// All four release helpers ignore zero handles, so finally blocks can pass handles that
        /// were never acquired.
        /// </summary>
        private static void ReleaseProviderContext(IntPtr providerContext) {
            if (providerContext != IntPtr.Zero) {
                CryptoApi.CryptReleaseContext(providerContext, 0);
            }
        }

        private static void ReleaseHashContext(IntPtr hashContext) {
            if (hashContext != IntPtr.Zero) {
                CryptoApi.CryptDestroyHash(hashContext);
            }
        }

        private static void ReleaseKeyContext(IntPtr keyContext) {
            if (keyContext != IntPtr.Zero) {
                CryptoApi.CryptDestroyKey(keyContext);
            }
        }

        private static void ReleaseCertificateContext(IntPtr certificateContext) {
            if (certificateContext != IntPtr.Zero) {
                CryptoApi.CertFreeCertificateContext(certificateContext);
            }
        }
    }
}
