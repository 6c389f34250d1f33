/*
 * Downloads a URL's whole body into a byte array, or probes a URL with a HEAD request. Neither
 * method lets an exception escape. A failed download is logged and returns an empty array; a
 * failed probe returns false.
 */
using System;
using System.Net;
using System.IO;

namespace com.aldalin.brasalor.CryptoCore.Helpers
{
	public static class FileDownloader
	{
		public static byte[] DownloadFile(string url)
		{
			var contents = new MemoryStream();

			Stream responseStream = null;
			try
			{
				var webRequest = (HttpWebRequest)WebRequest.Create(url);
				var webResponse = (HttpWebResponse)webRequest.GetResponse();
				responseStream = webResponse.GetResponseStream();
				if (responseStream == null)
					return new byte[0];

				var buffer = new Byte[4096];
				int read;
				do
				{
					// Read returns 0 only at the end of the stream, and the final zero-length
					// Write changes nothing. The loop therefore copies every chunk of up to 4096
					// bytes and then stops.
					read = responseStream.Read(buffer, 0, 4096);
					contents.Write(buffer, 0, read);
				}
				while (read > 0);

				var result = contents.ToArray();
				contents.Close();

				return result;
			}
			catch (Exception e)
			{
				Commons.Logging.Log.Error(e);
			}
			finally
			{
				if (responseStream != null)
					responseStream.Close();
			}

			return new byte[0];
		}


		public static bool CheckUrl(string url)
		{
			try
			{
				var webRequest = (HttpWebRequest)WebRequest.Create(url);
				webRequest.Method = "HEAD";
				var webResponse = (HttpWebResponse)webRequest.GetResponse();
				webResponse.Close();
				// GetResponse throws WebException for error statuses such as 404. Those land in
				// the catch below, so this comparison only sees responses that did not throw.
				return webResponse.StatusCode == HttpStatusCode.OK;
			}
			catch
			{
				return false;
			}
		}
	}
}
