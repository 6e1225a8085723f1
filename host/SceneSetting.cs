using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Setting scene.
		static void Setting()
		{
			Build.MainCamera();
		}
	}
}
