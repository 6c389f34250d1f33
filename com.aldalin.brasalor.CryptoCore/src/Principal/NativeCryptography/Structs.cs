/*
 * Managed mirrors of Windows CryptoAPI certificate structures, used for marshalling. A certificate
 * context points to its encoded bytes and to an info block. That info block nests algorithm
 * identifiers, data blobs, public key info and validity times.
 */
using System;
using System.Runtime.InteropServices;

namespace com.aldalin.brasalor.CryptoCore.Principal.NativeCryptography
{
	public class Structs
	{
		/// <summary>
		/// C# structs use sequential layout by default. The field order and types must therefore
		/// match the native layout exactly, or every later field is read from the wrong offset.
		/// </summary>
		public struct CERT_CONTEXT
		{
			public uint dwCertEncodingType;
			public IntPtr pbCertEncoded;
			public uint cbCertEncoded;
			public IntPtr pCertInfo;
			public IntPtr hCertStore;
		};

		public struct CRYPTOAPI_BLOB
		{
			/// <summary>
			/// cbData is the byte count of the native buffer at pbData.
			/// </summary>
			public uint cbData;
			public IntPtr pbData;
		};

		public struct CERT_INFO
		{
			public uint dwVersion;
			public CRYPTOAPI_BLOB SerialNumber;
			public CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
			public CRYPTOAPI_BLOB Issuer;
			public FILETIME NotBefore;
			public FILETIME NotAfter;
			public CRYPTOAPI_BLOB Subject;
			public CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
			public CRYPTOAPI_BLOB IssuerUniqueId;
			public CRYPTOAPI_BLOB SubjectUniqueId;
			public uint cExtension;
			public IntPtr rgExtension;
		};

		public struct CERT_PUBLIC_KEY_INFO
		{
			public CRYPT_ALGORITHM_IDENTIFIER Algorithm;
			public CRYPT_BIT_BLOB PublicKey;
		};

		public struct CRYPT_ALGORITHM_IDENTIFIER
		{
			/// <summary>
			/// Marshalled as a pointer to an ANSI string holding the dotted OID text.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)]
			public string pszObjId;
			public CRYPTOAPI_BLOB Parameters;
		};

		public struct CRYPT_BIT_BLOB
		{
			public uint cbData;
			public IntPtr pbData;
			public uint cUnusedBits;
		};

		/// <summary>
		/// Splits a 64-bit count into two halves, combined as ((ulong)high &lt;&lt; 32) | low. For
		/// example, high 1 and low 0 give 4294967296.
		/// </summary>
		public struct FILETIME
		{
			public uint dwLowDateTime;
			public uint dwHighDateTime;
		};
	}
}
