// Stand-in for the interop assembly of the IolaCOM crypto component: the declarations of the COM
// interface that IolaCOMCryptoServiceProvider calls, as an interop assembly holds them, and nothing
// more. The component is a Windows COM server (created by its CLSID); there is no COM under Mono, so
// nothing here runs. On Windows the interop assembly made from the component's type library replaces it.
using System;
using System.Runtime.InteropServices;

namespace IolaCOM
{
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IolaCOM2
    {
        int ProvType { get; set; }

        int ValidType { get; set; }

        bool UseSSCert { get; set; }

        string CrlFUrl { get; set; }

        string CrlFPath { get; set; }

        IolaCOM2 InitializePKCS12Keystore(string keystorePath);

        IolaCOM2 SetDefaultPIN(string pin);

        string SignXML(string keyUid, int flags, string encoding, string xml, object reserved);

        string SignData2(string keyUid, int flags, string data, string reserved);

        bool VerifyXML(object certificate, int flags, string encoding, string xml);

        bool ExportDoc(string keyUid, int docType, int format, ref string docData, int flags, ref string docPath);

        bool ValidateDoc(string certificateBase64, DateTime dateTime);

        string GetLastErrorString();
    }
}
