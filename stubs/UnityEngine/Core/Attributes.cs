// Stand-in for the Unity engine's inspector attribute HideInInspector (UnityEngine): a plain replacement written from the game's calls.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
