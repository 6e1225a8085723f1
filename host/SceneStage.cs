using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Stage scene.
		static void Stage()
		{
			Build.MainCamera();
		}
	}
}
