using System;
using UnityEngine;

/// <summary>
/// The level's manager: lives, the power generators the level scripts count down, and the ship's
/// shields, 100 when full. Xwing is the ship, set in the scene.
/// </summary>
[Serializable]
public class SceneManager : MonoBehaviour {
	
	public static int lives=5;
	public static int PowerGens=0;
	
	public GameObject Xwing;
	public int shields=100;
	
	private static SceneManager manager;
	
	public void Awake (){ manager = this;}
	
	public void LaserHitShield(){ ShieldHit(10);}
	public void TLaserHitShield(){ ShieldHit(25);}
	public void CollisionShield(){ ShieldHit(50);}
	
	/// <summary>
	/// When the shields run out a life is lost and the ship goes out of control.
	/// </summary>
	private void ShieldHit(int damage){
		shields-=damage;
		if(shields<=0){
			shields=0;
			lives-=1;
			XwingScript().ResetXwing2();
		}
	}
	
	/// <summary>
	/// A life is lost and the ship is destroyed.
	/// </summary>
	public static void SubtractLife(){
		lives-=1;
		manager.XwingScript().ResetXwing();
	}
	
	public void DamageLevel(){ shields=100;}
	
	public void Level7Win(){ Application.LoadLevel("Victory");}
	
	private scriptXwingOpen XwingScript(){
		return (scriptXwingOpen)Xwing.GetComponent(typeof(scriptXwingOpen));
	}
}
