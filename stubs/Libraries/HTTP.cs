// Stand-in for the outside "HTTP" library: plain GET requests through HttpWebRequest, which keeps
// the standard proxy setting. Network errors, time-outs and error statuses are thrown.
using System.IO;
using System.Net;
using System.Text;

namespace HTTP
{
	public class WebRequest
	{
		HttpWebRequest request;

		public WebRequest(string url)
		{
			request = (HttpWebRequest)System.Net.WebRequest.Create(url);
		}

		// Milliseconds.
		public int TimeOut
		{
			get { return request.Timeout; }
			set { request.Timeout = value; request.ReadWriteTimeout = value; }
		}

		public System.Net.WebResponse GetResponse()
		{
			return request.GetResponse();
		}
	}

	public class WebResponse
	{
		public System.Net.WebResponse Value;

		public long ContentLength
		{
			get { return Value.ContentLength; }
		}

		public Stream GetStream()
		{
			return Value.GetResponseStream();
		}

		public string GetString()
		{
			HttpWebResponse http = Value as HttpWebResponse;
			Encoding encoding = Encoding.UTF8;
			if (http != null && !string.IsNullOrEmpty(http.CharacterSet))
			{
				try { encoding = Encoding.GetEncoding(http.CharacterSet); } catch { }
			}
			using (StreamReader reader = new StreamReader(Value.GetResponseStream(), encoding))
				return reader.ReadToEnd();
		}

		public void Close()
		{
			Value.Close();
		}
	}
}
