/*
 * Single-call contract for one weighbridge request: DMG reads the weight and camera images,
 * encrypts and posts them, and returns the decoded server reply as a string.
 */
namespace RenreNia
{
    public interface IDornedex
    {
        string MakeDMGRequest(int port_schema, string del1, string del2, int del3, string ComName, int BaudRate, int DataBits, string tmpServerUrl, string
                         weighbridgeNo, string input_str, bool ConfirmOrGenerate, bool IncludeWt, bool IncludeCameraImages, bool IncludeProviderID, string rtsp1, string rtsp2, string key,string imgformatt,bool openCVFlag);

    }
}
