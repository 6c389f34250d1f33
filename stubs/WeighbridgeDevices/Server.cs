// Stand-in for the weighbridge server. Takes the form post (encData, weighbridgeNo, providerId),
// decodes encData ("IV@@@@ciphertext@@@@RSA-wrapped AES key", Base64 parts; AES-CBC under the
// SHA-256 of the shared key), checks that it is JSON, and answers "IV@@@@ciphertext" of a JSON reply
// made from what it received: the weight, the weighbridge number, and each image's format and size.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WeighbridgeDevices
{
    public static class Server
    {
        private const string Separator = "@@@@";

        public static void Run(IPAddress address, int port, string key)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("weighbridge server on http://" + address + ":" + port + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                JObject reply = Answer(form, key);
                Console.WriteLine("request from weighbridge " + form["weighbridgeNo"] + ": " + reply.ToString(Formatting.None));
                byte[] bytes = Encoding.UTF8.GetBytes(Encode(reply.ToString(Formatting.None), key));
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static JObject Answer(NameValueCollection form, string key)
        {
            string[] parts = (form["encData"] ?? "").Split(new[] { Separator }, StringSplitOptions.None);
            if (parts.Length != 3 || Convert.FromBase64String(parts[2]).Length == 0)
            {
                return Error("encData needs IV, ciphertext and the wrapped key");
            }
            string text;
            try
            {
                text = Decode(parts[0], parts[1], key);
            }
            catch (CryptographicException e)
            {
                return Error("encData does not decode with the shared key: " + e.Message);
            }
            JContainer payload;
            try
            {
                payload = JToken.Parse(text) as JContainer ?? throw new JsonReaderException("not an object or array");
            }
            catch (JsonReaderException e)
            {
                return Error("payload is not JSON: " + e.Message);
            }
            JProperty[] fields = payload.Descendants().OfType<JProperty>().ToArray();
            JProperty weight = fields.FirstOrDefault(p => p.Name == "weight" || p.Name == "grossWeight");
            return new JObject
            {
                ["Status"] = 200,
                ["weighbridgeNo"] = form["weighbridgeNo"],
                ["providerId"] = form["providerId"],
                ["weightKey"] = weight?.Name,
                ["weight"] = weight?.Value,
                ["frontImage"] = Describe(fields.FirstOrDefault(p => p.Name == "frontImage")),
                ["rearImage"] = Describe(fields.FirstOrDefault(p => p.Name == "rearImage")),
            };
        }

        private static JObject Error(string message)
        {
            return new JObject { ["Status"] = 400, ["ERROR"] = message };
        }

        /// <summary>"jpeg 640x480", "png 800x600", "none" when absent or empty, "not an image" otherwise.</summary>
        private static string Describe(JProperty image)
        {
            string base64 = (string)image?.Value;
            if (string.IsNullOrEmpty(base64))
            {
                return "none";
            }
            try
            {
                using (Image decoded = Image.FromStream(new MemoryStream(Convert.FromBase64String(base64))))
                {
                    string format = decoded.RawFormat.Equals(ImageFormat.Jpeg) ? "jpeg" : decoded.RawFormat.Equals(ImageFormat.Png) ? "png" : decoded.RawFormat.ToString();
                    return format + " " + decoded.Width + "x" + decoded.Height;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                return "not an image";
            }
        }

        private static string Decode(string iv, string cipher, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key(key);
                aes.IV = Convert.FromBase64String(iv);
                byte[] data = Convert.FromBase64String(cipher);
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        private static string Encode(string text, string key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key(key);
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(text);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(aes.IV) + Separator + Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }

        private static byte[] Key(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }
        }
    }
}
