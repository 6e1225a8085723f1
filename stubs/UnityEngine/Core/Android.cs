// Stand-in for the Unity engine's AndroidJavaObject and AndroidJNI (UnityEngine): a plain replacement written from the game's calls; there is no Java here, they do nothing.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Set<T>(string fieldName, T value) { }
		public void Dispose() { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}
}
