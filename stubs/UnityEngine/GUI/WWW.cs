// Stand-in for the Unity engine's WWW (UnityEngine): a plain replacement written from the game's calls.
// An HTTP GET is answered only by a stand-in server the host mapped to the address's host name (WWW.HostMap);
// any other address fails with an error, as with no network. The answer is there at once: a coroutine yielding
// the WWW goes on in the next frame.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		//! Host name -> stand-in server: gets the whole address, gives the body, or null for "404 Not Found".
		public static readonly Dictionary<string, Func<Uri, byte[]>> HostMap = new Dictionary<string, Func<Uri, byte[]>>(StringComparer.OrdinalIgnoreCase);

		readonly byte[] m_Bytes;

		public string error { get; private set; }
		public string text { get { return null == m_Bytes ? string.Empty : Encoding.UTF8.GetString(m_Bytes); } }

		//! The body read as an image (a new texture each time, as in the engine).
		public Texture2D texture
		{
			get {
				Texture2D tex = new Texture2D(2, 2);
				if (null != m_Bytes) tex.LoadImage(m_Bytes);
				return tex;
			}
		}

		public WWW(string url)
		{
			Uri uri = new Uri(url);
			Func<Uri, byte[]> server;
			if (!HostMap.TryGetValue(uri.Host, out server)) error = "Could not resolve host: " + uri.Host;
			else {
				m_Bytes = server(uri);
				if (null == m_Bytes) error = "404 Not Found";
			}
		}
	}
}
