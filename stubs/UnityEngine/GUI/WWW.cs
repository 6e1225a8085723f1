// Stand-in for the Unity engine's WWW (UnityEngine): a plain replacement written from the game's calls.
// An HTTP GET is answered only by a stand-in server the host mapped to the address's host name (WWW.HostMap);
// any other address fails with an error, as with no network.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class WWW : IEngineWait
	{
		//! Host name -> stand-in server: gets the whole address, gives the body, or null for "404 Not Found".
		public static readonly Dictionary<string, Func<Uri, byte[]>> HostMap = new Dictionary<string, Func<Uri, byte[]>>(StringComparer.OrdinalIgnoreCase);

		public readonly string url;
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public bool isDone { get; private set; }
		public string text { get { return null == bytes ? string.Empty : Encoding.UTF8.GetString(bytes); } }

		//! The body read as an image (a new texture each time, as in the engine).
		public Texture2D texture
		{
			get {
				Texture2D tex = new Texture2D(2, 2);
				if (null != bytes) tex.LoadImage(bytes);
				return tex;
			}
		}

		bool IEngineWait.IsWaiting { get { return !isDone; } }

		public WWW(string url)
		{
			this.url = url;
			Uri uri;
			Func<Uri, byte[]> server;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) error = "Malformed URL: " + url;
			else if (!HostMap.TryGetValue(uri.Host, out server)) error = "Could not resolve host: " + (uri.Host.Length > 0 ? uri.Host : url);
			else {
				try { bytes = server(uri); } catch (Exception e) { error = "500 Internal Server Error: " + e.Message; }
				if (null == bytes && null == error) error = "404 Not Found";
			}
			isDone = true;
		}
	}
}
