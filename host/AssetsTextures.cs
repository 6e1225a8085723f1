using System;
using UnityEngine;

namespace Host
{
	public static partial class Assets
	{
		//! @brief	Path patterns of the textures the code loads through Resources, with how many of each ({0:00} counts from 1).
		//!			Tutorial pages: SeqStage (3 pages); flyers: SeqSelect (one a stage).
		static readonly string[] g_TexturePattern = { "Tutorial/Tutorial{0:00}", "Flyer/WorldPct_{0:00}" };
		static readonly int[] g_TextureCount = { 3, 9 };

		//! @brief	A blank texture for every path of the patterns.
		static partial void RegisterTextures()
		{
			for (int p = 0; p < g_TexturePattern.Length; p++) {
				for (int i = 1; i <= g_TextureCount[p]; i++) {
					string path = string.Format(g_TexturePattern[p], i);
					Engine.ResourceTable[path] = () => Build.Texture(path, 64, 64);
				}
			}
		}
	}
}
