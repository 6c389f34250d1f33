using System.IO;
using System.Web;
using com.aldalin.brasalor.CryptoCore.EDocument;

namespace EDocumentWeb
{
    /// <summary>
    /// POST /edoc, a form with "file" (the uploaded file) and "name" (its name, e.g. report.pdf):
    /// answers with the signed EDocument of the file (XML, UTF-8).
    /// </summary>
    public class EDocumentHandler : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            var file = context.Request.Files["file"];
            var data = new BinaryReader(file.InputStream).ReadBytes(file.ContentLength);
            context.Response.ContentType = "text/xml";
            context.Response.BinaryWrite(data.ConvertToEdocFile(context.Request.Form["name"]));
        }
    }
}
