using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one level: builds its scene as the scene file would, with blank
/// placeholder objects for the art, feeds the typed input and runs frames at 50 a second.
/// </summary>
public class Level {
	
	public GameObject ship;
	public scriptXwingOpen xwing;
	public SceneManager manager;
	public Joystick movePad;
	public Joystick firePad;
	public Joystick burnPad;
	public Renderer body;
	/// <summary>
	/// Six slots, one per TieFighterN field of the ship script; State reads playerAlive from the
	/// first MonoBehaviour on each.
	/// </summary>
	public GameObject[] enemies = new GameObject[6];
	
	/// <summary>
	/// How many entries of Engine.spawned and Engine.played have already been reported; State skips
	/// that many, then moves both to the current list ends.
	/// </summary>
	private int spawnedShown;
	private int playedShown;
	
	public Level(string levelName){
		// This must run first: it empties the lists that every new GameObject joins and resets
		// time, so objects from an earlier Level stop receiving frames.
		Engine.NewScene();
		Application.loadedLevelName = levelName;
		ship = new GameObject("Ship");
		ship.AddComponent<AudioSource>();
		xwing = ship.AddComponent<scriptXwingOpen>();
		// State's shown= value is this renderer's enabled flag.
		body = Child("Body", 0, 0, 0).AddComponent<Renderer>();
		Child("Wings", 0, 0, 0).AddComponent<Renderer>();
		xwing.Engines = Child("Engines", 0, 0, -2);
		xwing.Afterburners = Child("Afterburners", 0, 0, -2);
		xwing.Afterburners.SetActiveRecursively(false);
		xwing.Reticle = Child("Reticle", 0, 0, 20);
		// Sockets 1 and 2 double as the FX sockets, above the centre at y = 1; sockets 3 and 4 sit
		// below at y = -1 and get no FX transform.
		xwing.xwingLaserSocket = xwing.xwingLaserSocketFX = Child("LaserSocket1", -3, 1, 1).transform;
		xwing.xwingLaserSocket2 = xwing.xwingLaserSocket2FX = Child("LaserSocket2", 3, 1, 1).transform;
		xwing.xwingLaserSocket3 = Child("LaserSocket3", -3, -1, 1).transform;
		xwing.xwingLaserSocket4 = Child("LaserSocket4", 3, -1, 1).transform;
		xwing.ControlStick = new GameObject("ControlStick");
		xwing.CStickText = new GameObject("CStickText");
		movePad = new GameObject("MovePad").AddComponent<Joystick>();
		firePad = new GameObject("FirePad").AddComponent<Joystick>();
		burnPad = new GameObject("BurnPad").AddComponent<Joystick>();
		xwing.moveTouchPad = movePad;
		xwing.fireTouchPad = firePad;
		xwing.BurnTouchPad = burnPad;
		xwing.managerObject = new GameObject("Manager");
		manager = xwing.managerObject.AddComponent<SceneManager>();
		manager.Xwing = ship;
		foreach(string prefab in new[] { "xwinglasers", "xwinglasers2", "damagefx", "deathexp", "ExplodedXwing", "OCStarfighter" }){
			// Each blank prefab's transform goes into the public field of the same name; GetField
			// gives null for a name with no such field, so SetValue would then throw.
			typeof(scriptXwingOpen).GetField(prefab).SetValue(xwing, new GameObject(prefab).transform);
		}
		xwing.damagefxSound = new AudioClip { name = "damagefx" };
		xwing.deathExpSound = new AudioClip { name = "deathExp" };
		xwing.laserSound = new AudioClip { name = "laser" };
		xwing.AfterBurnSound = new AudioClip { name = "AfterBurn" };
		xwing.Respawn = new GameObject("Respawn").transform;
		xwing.Respawn.position = new Vector3(0, 100, -100);
		for(int i = 0; i < 6; i++){
			enemies[i] = new GameObject("TieFighter" + (i + 1));
			// On Level3 only slots 0 and 1 get the Ywing script; every other slot on every level
			// gets scriptTiefighter.
			if(levelName == "Level3" && i < 2){
				enemies[i].AddComponent<scriptTiefighterYwing>();
			}else{
				enemies[i].AddComponent<scriptTiefighter>();
			}
			typeof(scriptXwingOpen).GetField("TieFighter" + (i + 1)).SetValue(xwing, enemies[i]);
		}
	}
	
	/// <summary>
	/// Parented to the ship, so the local offset turns and moves with it.
	/// </summary>
	private GameObject Child(string name, float x, float y, float z){
		GameObject child = new GameObject(name);
		child.transform.parent = ship.transform;
		child.transform.localPosition = new Vector3(x, y, z);
		return child;
	}
	
	/// <summary>
	/// Runs one typed command and returns the state line, or a line saying the command is unknown.
	/// </summary>
	public string Command(string line){
		// RemoveEmptyEntries lets words be split by several spaces; a blank line gives no words,
		// matches "" and falls to the unknown-command answer.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Only a second word of exactly "on" counts as on; "fire off", "fire" or any other word
		// turns the setting off.
		bool on = w.Length > 1 && w[1] == "on";
		try{
			switch(w.Length > 0 ? w[0] : ""){
				// A missing coordinate throws IndexOutOfRangeException and a non-number throws
				// FormatException; both are caught below and reported as unknown.
				case "stick": movePad.position = new Vector2(Number(w[1]), Number(w[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0); break;
				case "tiltcontrols": scriptPauseOptions.AccelerControls = on; break;
				case "reverse": scriptPauseOptions.ReverseControls = on; break;
				case "tap":
					// The tap count is visible for exactly one 0.02-second frame and is cleared
					// afterwards, so later frames do not see the same tap again.
					burnPad.tapCount = int.Parse(w[1]);
					Engine.Frame(0.02f);
					burnPad.tapCount = 0;
					break;
				case "fire": firePad.fingerDown = on; break;
				case "space":
					if(on) Input.keysHeld.Add("space");
					else Input.keysHeld.Remove("space");
					break;
				// A second word other than L or R falls to the unknown answer; a missing one
				// throws inside the when clause and is caught the same way.
				case "roll" when w[1] == "L": scriptXwingOpen.RollL = true; break;
				case "roll" when w[1] == "R": scriptXwingOpen.RollR = true; break;
				case "hit":
					// The tagged object joins the scene, and OnTriggerEnter reaches every
					// component of the ship at once, without running a frame.
					GameObject other = new GameObject(w[1]);
					other.tag = w[1];
					Engine.Trigger(ship, other.AddComponent<Collider>());
					break;
				// Engine.Frame multiplies each step by timeScale, so 0 freezes both Time.time and
				// deltaTime while frames still run.
				case "pause": Time.timeScale = on ? 0 : 1; break;
				case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
				case "powergens": SceneManager.PowerGens = int.Parse(w[1]); break;
				case "run":
					// Seconds become frames at 50 a second: "run 0.3" runs 15 frames, and a
					// duration that rounds to 0 runs none.
					for(int frames = (int)Math.Round(Number(w[1]) * 50); frames > 0; frames--){
						Engine.Frame(0.02f);
					}
					break;
				default: return "unknown command: " + line;
			}
		}catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException){
			return "unknown command: " + line;
		}
		return State();
	}
	
	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	private static float Number(string text){ return float.Parse(text, CultureInfo.InvariantCulture); }
	
	/// <summary>
	/// One line of state; spawned objects and sounds are those since the last line.
	/// </summary>
	public string State(){
		Vector3 p = ship.transform.position;
		Vector3 r = ship.transform.eulerAngles;
		// Both lists are read before the counters move; swapping these steps would show nothing
		// new.
		string spawned = Counted(Engine.spawned.Skip(spawnedShown).Select(o => o.name));
		string sounds = Counted(Engine.played.Skip(playedShown));
		spawnedShown = Engine.spawned.Count;
		playedShown = Engine.played.Count;
		// dynamic lets one expression read playerAlive from either enemy script type; the
		// Transform is skipped because it is not a MonoBehaviour.
		string enemySlots = string.Join(",", enemies.Select(e => ((dynamic)e.GetComponent(typeof(MonoBehaviour))).playerAlive));
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:F2} pos=({1:F2},{2:F2},{3:F2}) rot=({4:F1},{5:F1},{6:F1}) alive={7} shown={8} lives={9} shields={10} afterburners={11} reticle={12} stick={13} spawned=[{14}] sounds=[{15}] level={16} enemies playerAlive=[{17}]",
			Time.time, p.x, p.y, p.z, r.x, r.y, r.z, scriptXwingOpen.playerAlive, body.enabled, SceneManager.lives, manager.shields,
			xwing.Afterburners.active, xwing.Reticle.active, xwing.ControlStick.active, spawned, sounds, Application.loadedLevelName, enemySlots);
	}
	
	private static string Counted(IEnumerable<string> names){
		// Groups keep the order in which each name first appears, so laser, laser, damagefx gives
		// "laser x2 damagefx x1"; no names give an empty string.
		return string.Join(" ", names.GroupBy(n => n).Select(g => g.Key + " x" + g.Count()));
	}
}
