using UnityEngine;

/// <summary>
/// Declares an empty class that holds no fields or methods.
/// </summary>
public class MelletiaRewardIni {
	
}
