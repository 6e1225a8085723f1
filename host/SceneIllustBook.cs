using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		//! @brief	The IllustBook scene.
		static void IllustBook()
		{
			Build.MainCamera();
		}
	}
}
