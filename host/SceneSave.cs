using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The Save scene.
		static void Save()
		{
			Build.MainCamera();
		}
	}
}
