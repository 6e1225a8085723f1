// Stand-in for the Unity engine's LayerMask (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	//! @brief	The project's layer names.
	public struct LayerMask
	{
		static readonly string[] g_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "GUI", "Whale" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(g_Names, layerName); }
	}
}
