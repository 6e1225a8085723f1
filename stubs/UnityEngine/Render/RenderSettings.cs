// Stand-in for the Unity engine's RenderSettings and FogMode (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;

namespace UnityEngine
{
	public enum FogMode { ExponentialSquared = 3 }

	//! @brief	Scene fog and ambient settings: kept, not drawn.
	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static float fogDensity = 0.01f, fogStartDistance, fogEndDistance = 300f;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}
}
