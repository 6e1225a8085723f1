using UnityEngine;

namespace Host
{
	//! @brief	The resource table: what `Resources.Load` finds, as blank placeholders.
	public static partial class Assets
	{
		public static void Register()
		{
			Engine.ResourceTable.Clear();
			RegisterWorld();
			RegisterTextures();
		}

		//! @brief	Whale models, maps, sounds (host/AssetsWorld.cs).
		static partial void RegisterWorld();
		//! @brief	Textures the scenes load by path (host/AssetsTextures.cs).
		static partial void RegisterTextures();
	}
}
