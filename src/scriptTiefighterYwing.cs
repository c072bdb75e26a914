using System;
using UnityEngine;

/// <summary>
/// The enemy fighter that takes the first two slots on Level3. playerAlive tells it whether the
/// player's ship is in play.
/// </summary>
[Serializable]
public class scriptTiefighterYwing : MonoBehaviour {
	
	public bool playerAlive;
}
