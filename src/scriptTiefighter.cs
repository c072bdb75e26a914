using System;
using UnityEngine;

/// <summary>
/// An enemy fighter. playerAlive tells it whether the player's ship is in play.
/// </summary>
[Serializable]
public class scriptTiefighter : MonoBehaviour {
	
	public bool playerAlive;
}
