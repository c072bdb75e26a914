/*
 * Flies the player ship each frame while the game is unpaused. Update applies any pending barrel
 * roll, turns the ship from the touch stick or the accelerometer, switches the afterburner on
 * burn-pad taps, thrusts forward, fires from the laser sockets on cooldown timers, and turns the
 * ship back at the arena boundaries. ResetXwing and ResetXwing2 hide the ship and clear the static
 * playerAlive flag. Update then schedules respawnCount, which counts down and either loads an
 * end-of-game scene or restores the ship at Respawn. Trigger hits report shield damage or lost
 * lives to SceneManager, and BurnCount times out the afterburner.
 */
using System;
using UnityEngine;
using Object=UnityEngine.Object;

[Serializable]
public class scriptXwingOpen : MonoBehaviour {
	
	public Joystick moveTouchPad;
	public Joystick fireTouchPad;
	public Joystick BurnTouchPad;
	
	public bool BoundaryTurn;
	
	/// <summary>
	/// Static, so any script can start a roll by setting one of these. Update clears it when the
	/// roll ends, and Start resets both.
	/// </summary>
	public static bool RollL;
	public static bool RollR;
	
	public GameObject Afterburners;
	public GameObject Reticle;
	public GameObject ControlStick;
	public GameObject CStickText;
	
	private float nextRoll=0.0F;
	private float nextRoll2=0.0F;
	
	public Transform LeavingCombatArea;
	public GameObject MissionFailed;
	
	public bool ControlsReversed;
	private bool Burn;
	/// <summary>
	/// Counts the BurnCount calls left before the afterburner shuts off. Every path that ends a
	/// burn puts it back to 1000.
	/// </summary>
	private float BurnTime=1000;
	
	public float RespawnX;
	public float RespawnY=100;
	public float RespawnZ;
	public float RespawnYR;
	public Transform Respawn1;
	public Transform Respawn2;
	public Transform Respawn3;
	public Transform Respawn;
	
	/// <summary>
	/// Minimum seconds between shots. Sockets 1 and 2 use fireRate; sockets 3 and 4 use fireRate3
	/// and fireRate4.
	/// </summary>
	public float fireRate=0.2f;
	public float fireRate2=0.8f;
	public float fireRate3=0.4f;
	public float fireRate4=0.6f;
	
	public float TurnRate = 3.0f;
	
	public bool pause;
	
	public GameObject managerObject;
	
	public GameObject TieFighter1;
	public GameObject TieFighter2;
	public GameObject TieFighter3;
	public GameObject TieFighter4;
	public GameObject TieFighter5;
	public GameObject TieFighter6;
	
	public int Lives=5;
	
	public float playerSpeedVertical = 10.0f;
	/// <summary>
	/// Forward speed in units per second. It also scales touch turning: 18 normally, 54 while
	/// burning.
	/// </summary>
	private float playerSpeedHorizontal = 18.0f;

	public Transform ExplodedXwing;

	public Transform OCStarfighter;

	public Transform xwinglasers;
	public Transform xwinglasers2;

	public Transform xwingLaserSocket;
	public Transform xwingLaserSocketFX;

	public Transform xwingLaserSocket2;
	public Transform xwingLaserSocket2FX;

	public Transform xwingLaserSocket3;
	public Transform xwingLaserSocket4;

	/// <summary>
	/// Static tilt-to-turn scale for accelerometer steering. A burn start halves it and each burn
	/// end doubles it, so it goes 90 to 45 and back to 90.
	/// </summary>
	public static float AccSensitivity=90;

	/// <summary>
	/// Static flag shared with other scripts. It is false from ResetXwing or ResetXwing2 until
	/// respawnCount brings the ship back.
	/// </summary>
	public static bool playerAlive = true;

	public Transform damagefx;
	public Transform deathexp;
	
	public AudioClip damagefxSound;
	public AudioClip deathExpSound;
	public AudioClip laserSound;
	public AudioClip AfterBurnSound;
	
	/// <summary>
	/// Counts respawnCount calls left before the ship comes back or the game ends. It is restored
	/// to 600 on respawn.
	/// </summary>
	public float spawnTime= 600;
	public Component[] rendz;
	/// <summary>
	/// RendKiller flips this before applying it, so callers set it to the opposite of the state
	/// they want.
	/// </summary>
	public bool rendOnOff = true;
	
	public GameObject Engines;
	
	/// <summary>
	/// Left and right are tested against x, forward and backward against z, and top and bottom
	/// against y. CornerBoundary is tested on x and z together.
	/// </summary>
	public float ForwardBoundary=215;
	public float BackwardBoundary=-215;
	public float LeftBoundary=-215;
	public float RightBoundary=215;
	public float TopBoundary=215;
	public float BottomBoundary=-215;
	public float CornerBoundary=210;
	
	private Transform XwingTransform;
	/// <summary>
	/// These hold the time of each socket's last shot, not the time of its next allowed shot.
	/// </summary>
	private float nextFire;
	private float nextFire2;
	private float nextFire3;
	private float nextFire4;
	
	public void Awake (){ XwingTransform = transform;}
	
	public void Start () {
		SceneManager gameManager = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
		// GetComponentsInChildren also returns renderers on this object itself, so RendKiller
		// hides or shows the whole ship.
		rendz = gameObject.GetComponentsInChildren(typeof(Renderer));
		// Static fields outlive a scene load, so the alive flag and both roll flags are reset
		// here.
		scriptXwingOpen.playerAlive = true;
		
		// In accelerometer mode the on-screen stick and its label are hidden.
		if(scriptPauseOptions.AccelerControls){
			ControlStick.SetActiveRecursively(false);
			if(CStickText) CStickText.SetActiveRecursively(false);
		}
		
		RollL=false;
		RollR=false;
	}
	
	public void Update () {
		float pitchTurn=0.0f;
		float yawTurn=0.0f;
		// With timeScale at zero, nothing here runs: no movement, firing, boundary turns or
		// respawn scheduling.
		if(Time.timeScale>0){
			float yaw = XwingTransform.eulerAngles.y;
			Quaternion levelTarget = Quaternion.Euler( 0, yaw, 0 );
			float pitch;
			float roll;
			
			// Spins at 250 degrees per second about the forward axis while sliding left at 10
			// units per second. Over 1.4 seconds that is 350 degrees, close to one full roll.
			if( scriptXwingOpen.playerAlive && scriptXwingOpen.RollL){
				XwingTransform.Rotate(Vector3.forward*Time.deltaTime*250);
				XwingTransform.Translate(Vector3.left*Time.deltaTime*10);
				// nextRoll is a timestamp and the roll ends on the first frame after it. It is set
				// 1.4 seconds ahead on every frame without a roll, so each roll lasts 1.4 seconds.
				if(scriptXwingOpen.RollL && !scriptXwingOpen.RollR && Time.time > nextRoll){
					nextRoll= Time.time + 1.4f;
					scriptXwingOpen.RollL=false;
					
					Quaternion levelRot = XwingTransform.rotation;
					// Zeroing the quaternion's z component removes what is left of the bank once
					// the roll finishes.
					levelRot.z=0;
					XwingTransform.rotation = levelRot;
					yaw = XwingTransform.eulerAngles.y;
					levelTarget = Quaternion.Euler( 0, yaw, 0 );
				}	
			}else if( scriptXwingOpen.playerAlive && scriptXwingOpen.RollR){
				XwingTransform.Rotate(Vector3.back*Time.deltaTime*250);
				XwingTransform.Translate(Vector3.right*Time.deltaTime*10);
				if(scriptXwingOpen.RollR && !scriptXwingOpen.RollL && Time.time > nextRoll2){
					nextRoll2 = Time.time + 1.4f;
					scriptXwingOpen.RollR=false;
					
					Quaternion levelRot = XwingTransform.rotation;
					levelRot.z=0;
					XwingTransform.rotation = levelRot;
					yaw = XwingTransform.eulerAngles.y;
					levelTarget = Quaternion.Euler( 0, yaw, 0 );
				}	
			}else{
				nextRoll = Time.time + 1.4f;
				nextRoll2 = Time.time + 1.4f;
				// With no roll, the ship eases toward zero pitch and zero bank, keeping its yaw.
				// It moves deltaTime of the remaining way each frame, about 2% at 50 fps, so pitch
				// input works against a steady drift back to level.
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, levelTarget, Time.deltaTime*1);
			}
			
			if (playerAlive && scriptPauseOptions.AccelerControls==false){
				// Right turns need x above 0.1, but any negative x turns left. Example: x = 0.5 at
				// 0.02 seconds per frame gives 18 * 0.5 * 0.02 * 3 = 0.54 degrees of yaw.
				if(moveTouchPad.position.x > 0.1f)
				{
					yawTurn = playerSpeedHorizontal * moveTouchPad.position.x * Time.deltaTime * TurnRate;
				}
				
				if(moveTouchPad.position.x < 0.0f)
				{
					yawTurn = playerSpeedHorizontal * moveTouchPad.position.x * Time.deltaTime * TurnRate;
				}
		
		
				// The vertical stick feeds pitch (pitchTurn) and uses the same asymmetric dead zone
				// as the horizontal one.
				if(moveTouchPad.position.y > 0.1f)
				{
					pitchTurn = playerSpeedHorizontal * moveTouchPad.position.y * Time.deltaTime * TurnRate;
				}
				
				if(moveTouchPad.position.y < 0.0f)
				{	
					pitchTurn = playerSpeedHorizontal * moveTouchPad.position.y * Time.deltaTime * TurnRate;
				}
			}//end-if playerAlive 
			
			// A double tap ends the burn. This check runs before the start check, and starting
			// needs tapCount 1 with Burn false, so the same frame cannot restart it.
			if(Burn && BurnTouchPad.tapCount==2){
				CancelInvoke("BurnCount");
				Afterburners.SetActiveRecursively(false);
				Reticle.SetActiveRecursively(true);
				Burn=false;
				TurnRate=3.0f;
				scriptXwingOpen.AccSensitivity*=2;
				playerSpeedHorizontal=18.0f;
				BurnTime=1000;
			}
			
			// A single tap triples speed and cuts TurnRate to a third. Touch turning per frame
			// therefore stays the same, since 18 * 3 = 54 * 1, while accelerometer turning is
			// halved.
			if(playerAlive && Burn==false && BurnTouchPad.tapCount==1){
				Burn=true;
				TurnRate=1.0f;
				scriptXwingOpen.AccSensitivity/=2;
				playerSpeedHorizontal= 54.0f;
				Afterburners.SetActiveRecursively(true);
				Reticle.SetActiveRecursively(false);
				AudioSource.PlayClipAtPoint(AfterBurnSound, XwingTransform.position);
			}
			
			if (playerAlive){
				// Thrust is constant; there is no throttle, only the burn's higher speed.
				XwingTransform.Translate(Vector3.forward * playerSpeedHorizontal * Time.deltaTime);
			}//end-if playerAlive
			
			if (playerAlive && scriptPauseOptions.AccelerControls){
				Vector3 dir = Input.acceleration;
				// This shifts the rest point so the device held tilted at x = -0.7 gives no pitch.
				// Example: x = -0.2 gives (0.5) * 2 = 1.0, so pitchTurn = 1.0 * 0.02 * 90 = 1.8
				// degrees at 50 fps.
				dir.x = (dir.x+0.7f)*2;
				pitchTurn = dir.x * Time.deltaTime * scriptXwingOpen.AccSensitivity;
				
				// Yaw comes from the negated y tilt. Example: y = 0.3 gives -0.3 * 0.02 * 90 =
				// -0.54 degrees per frame.
				yawTurn = (-dir.y) * Time.deltaTime * scriptXwingOpen.AccSensitivity;
				
			}//end if playerAlive
			
			if(playerAlive){
				if(scriptPauseOptions.ReverseControls==false){
					// Yaw and roll share yawTurn with opposite signs, so every turn also banks into
					// it. Only pitch flips when controls are reversed.
					XwingTransform.Rotate(pitchTurn,yawTurn,-yawTurn);
				}else{
					XwingTransform.Rotate(-pitchTurn,yawTurn,-yawTurn);
				}
			}
		
			if (playerAlive && (Time.timeScale>0)){
				// Each touch socket has its own timer. With fireRate at 0.2 a socket fires at most
				// about five times a second. Firing also ends any active burn before the shot.
				if (fireTouchPad.IsFingerDown() && Time.time > nextFire + fireRate) {
					if(Burn){
						CancelInvoke("BurnCount");
						Afterburners.SetActiveRecursively(false);
						Reticle.SetActiveRecursively(true);
						Burn=false;
						TurnRate=3.0f;
						scriptXwingOpen.AccSensitivity*=2;
						playerSpeedHorizontal=18.0f;
						BurnTime=1000;
					}
					Instantiate(xwinglasers, xwingLaserSocket.position, xwingLaserSocket.rotation);
					Instantiate(xwinglasers2, xwingLaserSocket.position, xwingLaserSocket.rotation);
					AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocketFX.position);
					nextFire = Time.time;
				}
				
				if (fireTouchPad.IsFingerDown() && Time.time > nextFire2 + fireRate) {
					Instantiate(xwinglasers, xwingLaserSocket2.position, xwingLaserSocket2.rotation);
					Instantiate(xwinglasers2, xwingLaserSocket2.position, xwingLaserSocket2.rotation);
					AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket2FX.position);
					nextFire2 = Time.time;
				}
				
				// Keyboard fire: each of sockets 3 and 4 fires only when it is assigned.
				if (xwingLaserSocket3 && Input.GetKey("space") && Time.time > nextFire3 + fireRate3) {
					Instantiate(xwinglasers, xwingLaserSocket3.position, xwingLaserSocket3.rotation);
					AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket3.position);
					nextFire3 = Time.time;
				}
				
				if (xwingLaserSocket4 && Input.GetKey("space") && Time.time > nextFire4 + fireRate4) {
					Instantiate(xwinglasers, xwingLaserSocket4.position, xwingLaserSocket4.rotation);
					AudioSource.PlayClipAtPoint(laserSound, xwingLaserSocket4.position);
					nextFire4 = Time.time;
				}
			}//end if playerAlive		
			
			// When x and z are both past the corner limit, the ship is pushed 30 units inward on
			// each axis and its Euler angles are negated. Slerp clamps its factor to 1, and 0.02 *
			// 5000 = 100, so the new rotation applies at once.
			if(XwingTransform.position.x > CornerBoundary){
				if(XwingTransform.position.z > CornerBoundary){
					Vector3 cornerPos = XwingTransform.position;
					cornerPos.x-=30;
					cornerPos.z-=30;
					XwingTransform.position = cornerPos;
					yaw = XwingTransform.eulerAngles.y;
					pitch = XwingTransform.eulerAngles.x;
					roll = XwingTransform.eulerAngles.z;
					Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
					XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
				}
			}
			
			if(XwingTransform.position.x < -CornerBoundary){
				if(XwingTransform.position.z > CornerBoundary){
					Vector3 cornerPos = XwingTransform.position;
					cornerPos.x+=30;
					cornerPos.z-=30;
					XwingTransform.position = cornerPos;
					yaw = XwingTransform.eulerAngles.y;
					pitch = XwingTransform.eulerAngles.x;
					roll = XwingTransform.eulerAngles.z;
					Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
					XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
				}
			}
			
			if(XwingTransform.position.x < -CornerBoundary){
				if(XwingTransform.position.z < -CornerBoundary){
					Vector3 cornerPos = XwingTransform.position;
					cornerPos.x+=30;
					cornerPos.z+=30;
					XwingTransform.position = cornerPos;
					yaw = XwingTransform.eulerAngles.y;
					pitch = XwingTransform.eulerAngles.x;
					roll = XwingTransform.eulerAngles.z;
					Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
					XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
				}
			}
			
			if(XwingTransform.position.x > CornerBoundary){
				if(XwingTransform.position.z < -CornerBoundary){
					Vector3 cornerPos = XwingTransform.position;
					cornerPos.x-=30;
					cornerPos.z+=30;
					XwingTransform.position = cornerPos;
					yaw = XwingTransform.eulerAngles.y;
					pitch = XwingTransform.eulerAngles.x;
					roll = XwingTransform.eulerAngles.z;
					Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
					XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
				}
			}
		
			// Negating the angles mirrors the heading. Example: yaw 60, heading toward +x, becomes
			// -60, heading toward -x, so the ship flies back inside.
			if(XwingTransform.position.x > RightBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
			}
			
			if(XwingTransform.position.x < LeftBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
				XwingTransform.rotation = Quaternion.Slerp(transform.rotation, turnBack, Time.deltaTime*5000);
			}
			
			// yaw - 180 reverses the heading. Example: yaw 30 becomes -150, pointing back toward
			// -z.
			if(XwingTransform.position.z > ForwardBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( -pitch, yaw-180, -roll);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
			}
			
			// Unlike the other limits, pitch and bank keep their signs here; only the heading is
			// reversed.
			if(XwingTransform.position.z < BackwardBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( pitch, yaw-180, roll);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
			}
			
			// Pitch is negated to send the ship back toward the middle height. Yaw and roll are
			// negated as well.
			if(XwingTransform.position.y > TopBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
			}
			
			if(XwingTransform.position.y < BottomBoundary){
				yaw = XwingTransform.eulerAngles.y;
				pitch = XwingTransform.eulerAngles.x;
				roll = XwingTransform.eulerAngles.z;
				Quaternion turnBack = Quaternion.Euler( -pitch, -yaw, -roll);
				XwingTransform.rotation = Quaternion.Slerp(XwingTransform.rotation, turnBack, Time.deltaTime*5000);
			}
		
			if(Burn){
				InvokeRepeating("BurnCount", 1, 1);
			}
			
			if (playerAlive==false){
				InvokeRepeating("respawnCount", 1.0f, 1.0f);
			}
		}
	}//end-update
	
	/// <summary>
	/// Each call removes one from BurnTime. From 1000 the burn ends on the thousandth call, and the
	/// normal speed, turn rates, reticle and counter are restored.
	/// </summary>
	public void BurnCount(){
		if((BurnTime-=1)==0){
			CancelInvoke("BurnCount");
			Afterburners.SetActiveRecursively(false);
			Reticle.SetActiveRecursively(true);
			Burn=false;
			TurnRate=3.0f;
			scriptXwingOpen.AccSensitivity*=2;
			playerSpeedHorizontal=18.0f;
			BurnTime=1000;
		}
	}
	
	
	/// <summary>
	/// Each call removes one from spawnTime. At zero, if no lives remain, an end scene loads;
	/// otherwise the ship is rebuilt at Respawn.
	/// </summary>
	public void respawnCount(){
		
		if((spawnTime-=1)==0){
			if(SceneManager.lives <= 0) {
				// The name-entry scene loads if HIGHSCORE beats any of the five stored scores,
				// checked from Score1 to Score5. Otherwise the game-over scene loads.
				if(PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score1")){
					Application.LoadLevel("AlphaSquadronEnterName");
				}else if (PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score2")){
					Application.LoadLevel("AlphaSquadronEnterName");
				}else if (PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score3")){
					Application.LoadLevel("AlphaSquadronEnterName");
				}else if (PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score4")){
					Application.LoadLevel("AlphaSquadronEnterName");
				}else if (PlayerPrefs.GetInt("HIGHSCORE") > PlayerPrefs.GetInt("Score5")){
					Application.LoadLevel("AlphaSquadronEnterName");	
				}else{
					Application.LoadLevel("AlphaSquadronGameOver");
				}
			}else{
				CancelInvoke("respawnCount");            
			
				// Position and rotation are both copied from Respawn, so the ship restarts with
				// that transform's heading.
				XwingTransform.position = Respawn.position;
				XwingTransform.rotation = Respawn.rotation;
				
				Engines.SetActiveRecursively(true);
				Reticle.SetActiveRecursively(true);
				
				// Set to false so that RendKiller flips it to true and shows the ship again.
				rendOnOff=false;
				TurnRate = 3.0f;
				RendKiller();
				scriptXwingOpen.playerAlive = true;
				spawnTime= 600;
				audio.mute = false;
				
				SceneManager gameManager = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
				gameManager.DamageLevel();
			
			
				// Each assigned fighter has its own playerAlive flag set. In "Level3" the first
				// two fighters carry scriptTiefighterYwing instead of scriptTiefighter.
				if(TieFighter1){
					if(Application.loadedLevelName == "Level3"){
						scriptTiefighterYwing enemyScript = (scriptTiefighterYwing)TieFighter1.GetComponent(typeof(scriptTiefighterYwing));
						enemyScript.playerAlive = true;
					}else{
						scriptTiefighter enemyScript = (scriptTiefighter)TieFighter1.GetComponent(typeof(scriptTiefighter));
						enemyScript.playerAlive = true;
					}
				}
			
				if(TieFighter2){
					if(Application.loadedLevelName == "Level3"){
						scriptTiefighterYwing enemyScript = (scriptTiefighterYwing)TieFighter2.GetComponent(typeof(scriptTiefighterYwing));
						enemyScript.playerAlive = true;
					}else{
						scriptTiefighter enemyScript = (scriptTiefighter)TieFighter2.GetComponent(typeof(scriptTiefighter));
						enemyScript.playerAlive = true;
					}
				}
			
				if(TieFighter3){
					scriptTiefighter enemyScript = (scriptTiefighter)TieFighter3.GetComponent(typeof(scriptTiefighter));
					enemyScript.playerAlive = true;
				}
			
				if(TieFighter4){
					scriptTiefighter enemyScript = (scriptTiefighter)TieFighter4.GetComponent(typeof(scriptTiefighter));
					enemyScript.playerAlive = true;
				}
			
				if(TieFighter5){
					scriptTiefighter enemyScript = (scriptTiefighter)TieFighter5.GetComponent(typeof(scriptTiefighter));
					enemyScript.playerAlive = true;
				}
			
				if(TieFighter6){
					scriptTiefighter enemyScript = (scriptTiefighter)TieFighter6.GetComponent(typeof(scriptTiefighter));
					enemyScript.playerAlive = true;
				}
				
				
				
			}
		}//end-if spawnTime
	}//end respawn
	
	/// <summary>
	/// Destroys the ship. If deathexp is assigned, it ends any burn, spawns the explosion and
	/// wreck, plays the blast, and mutes this object's audio. The ship is hidden and marked dead
	/// whether or not deathexp is assigned.
	/// </summary>
	public void ResetXwing(){
		if(deathexp){
			if(Burn){
				CancelInvoke("BurnCount");
				Afterburners.SetActiveRecursively(false);
				Burn=false;
				TurnRate=3.0f;
				scriptXwingOpen.AccSensitivity*=2;
				playerSpeedHorizontal=18.0f;
				BurnTime=1000;
			}
			
			Instantiate(deathexp, XwingTransform.position, XwingTransform.rotation);
			Instantiate(ExplodedXwing, XwingTransform.position, XwingTransform.rotation);
			AudioSource.PlayClipAtPoint(this.deathExpSound, XwingTransform.position);
			audio.mute = true;
		}
		Engines.SetActiveRecursively(false);
		// Set to true so that RendKiller flips it to false and hides every renderer.
		rendOnOff=true;
		RendKiller();
		playerAlive=false;
	}
	
	/// <summary>
	/// Same death path as ResetXwing, but it spawns OCStarfighter instead of an explosion and plays
	/// no sound. It is gated on OCStarfighter being assigned.
	/// </summary>
	public void ResetXwing2(){
		if(OCStarfighter){
			if(Burn){
				CancelInvoke("BurnCount");
				Afterburners.SetActiveRecursively(false);
				Burn=false;
				TurnRate=3.0f;
				scriptXwingOpen.AccSensitivity*=2;
				playerSpeedHorizontal=18.0f;
				BurnTime=1000;
			}
			
			Instantiate(OCStarfighter, XwingTransform.position, XwingTransform.rotation);
			audio.mute = true;
		}
		Engines.SetActiveRecursively(false);
		rendOnOff=true;
		RendKiller();
		playerAlive=false;
	}

	/// <summary>
	/// Ignored while the ship is dead. Laser and "Enemy" hits go to the manager's shield methods
	/// and show damage effects. The collision tags further down subtract a life through
	/// SceneManager directly.
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		if(playerAlive){
			SceneManager gameManager = (SceneManager)managerObject.GetComponent(typeof(SceneManager));
		
			if (other.gameObject.tag == "GreenLaser") {
				gameManager.LaserHitShield();
				if(damagefx){
					Instantiate(damagefx, XwingTransform.position, XwingTransform.rotation);
					AudioSource.PlayClipAtPoint(this.damagefxSound, XwingTransform.position);
				}
			}
			if (other.gameObject.tag == "TurboGreenLaser") {
				gameManager.TLaserHitShield();
				if(damagefx){
					Instantiate(damagefx, XwingTransform.position, XwingTransform.rotation);
					AudioSource.PlayClipAtPoint(this.damagefxSound, XwingTransform.position);
				}
			}

			if (other.gameObject.tag == "Enemy") {
				gameManager.CollisionShield();
				if(damagefx){
					Instantiate(damagefx, XwingTransform.position, XwingTransform.rotation);
					AudioSource.PlayClipAtPoint(this.damagefxSound, XwingTransform.position);
				}
			}
			
			//instant death for hitting stuff
			if (other.gameObject.tag == "DStarSurface") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "DSTurboLaser") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "DeflectionTower") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "DeflectionTowerS") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "Xwing") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "Asteroid") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "MineBlastZone") {
				SceneManager.SubtractLife();
			}
			
			if (other.gameObject.tag == "Shield") {
				SceneManager.SubtractLife();
			}
			
			// Touching this zone wins only once SceneManager.PowerGens has reached -6 or lower.
			if (other.gameObject.tag == "Boundary5") {
				if (SceneManager.PowerGens <= -6) {
					gameManager.Level7Win();	
				}
			}
		}	
	}
	
	/// <summary>
	/// Flips rendOnOff first, then applies it to every renderer gathered in Start.
	/// </summary>
	public void RendKiller(){
		rendOnOff=!rendOnOff;
		foreach(Renderer rend in rendz){
			rend.enabled = rendOnOff;
		}
	}
}
