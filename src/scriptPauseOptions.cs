using System;
using UnityEngine;

/// <summary>
/// The pause menu's control options.
/// </summary>
[Serializable]
public class scriptPauseOptions : MonoBehaviour {
	
	public static bool AccelerControls;
	public static bool ReverseControls;
}
