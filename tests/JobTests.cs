/*
 * Checks the ship's behaviour through xUnit facts and theories on a fresh Level1 scene. xUnit
 * creates a new instance for each test, so the constructor's reset of static options, lives,
 * generators and input runs before each one. Tests drive the scene through Level.Command via Play.
 * They then check the ship's transform, Engine's spawned and played lists, fields of the ship
 * script and manager, and the loaded scene name. Angles are turned into signed degrees so small
 * turns either way read as numbers near zero.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job in ../shared/jobs.md, then the rules they rest on, each through the
/// example's scene and commands. Scripts keep static state, so each test resets it first.
/// </summary>
public class JobTests {
	
	private Level level;
	
	public JobTests(){
		// The afterburner tests expect 90 outside a burn and 45 during one, and TiltControls sets
		// 45 directly, so it is put back here.
		scriptXwingOpen.AccSensitivity = 90;
		scriptPauseOptions.AccelerControls = false;
		scriptPauseOptions.ReverseControls = false;
		SceneManager.lives = 5;
		SceneManager.PowerGens = 0;
		Input.acceleration = new Vector3(0, 0, 0);
		Input.keysHeld.Clear();
		level = new Level("Level1");
	}
	
	/// <summary>
	/// The state line each command returns is ignored; the tests read the scene directly.
	/// </summary>
	private void Play(params string[] commands){
		foreach(string command in commands) level.Command(command);
	}
	
	private Vector3 Position { get { return level.ship.transform.position; } }
	
	private Vector3 Angles {
		get {
			Vector3 e = level.ship.transform.eulerAngles;
			return new Vector3(Signed(e.x), Signed(e.y), Signed(e.z));
		}
	}
	
	/// <summary>
	/// For example, 359.46 becomes -0.54; exactly 180 stays 180.
	/// </summary>
	private static float Signed(float angle){ return angle > 180 ? angle - 360 : angle; }
	
	/// <summary>
	/// The Instantiate stub names each clone after its prefab with "(Clone)" added, which is what
	/// this counts.
	/// </summary>
	private int Spawned(string prefab){ return Engine.spawned.Count(o => o.name == prefab + "(Clone)"); }
	
	[Fact]
	public void FlightAndStickSteering(){
		Play("run 1");
		// 50 frames with no input cover 18 units, that is 0.36 per frame.
		Assert.Equal(18, Position.z, 2);
		// One frame at stick (0.5, 0.5) turns 0.54 degrees in both pitch and yaw.
		Play("stick 0.5 0.5", "run 0.02");
		Assert.Equal(0.54f, Angles.x, 3);
		Assert.Equal(0.54f, Angles.y, 3);
		Play("stick 0 0", "run 1");
		Assert.InRange(Angles.x, 0.1f, 0.27f);
		Assert.InRange(Angles.z, -0.27f, -0.1f);
	}
	
	[Fact]
	public void StickDeadZoneIsOnTheRightAndTopOnly(){
		// Plus 0.05 on both axes gives no turn, but minus 0.05 gives -0.054, a tenth of the 0.5
		// case, so the dead zone covers only the positive side.
		Play("stick 0.05 0.05", "run 0.02");
		Assert.Equal(new Vector3(0, 0, 0), Angles);
		Play("stick -0.05 -0.05", "run 0.02");
		Assert.Equal(-0.054f, Angles.x, 3);
		Assert.Equal(-0.054f, Angles.y, 3);
	}
	
	[Fact]
	public void TiltControls(){
		Play("tiltcontrols on", "tilt -0.7 0", "run 0.02");
		Assert.False(level.xwing.ControlStick.active);
		Assert.False(level.xwing.CStickText.active);
		Assert.Equal(new Vector3(0, 0, 0), Angles);
		Play("tilt -0.2 -0.5", "run 0.02");
		// Tilt (-0.2, -0.5) gives 1.8 degrees of pitch and 0.9 of yaw in one frame.
		Assert.Equal(1.8f, Angles.x, 3);
		Assert.Equal(0.9f, Angles.y, 3);
		scriptXwingOpen.AccSensitivity = 45;
		Play("run 0.02");
		// After halving the sensitivity, one more frame lifts yaw from 0.9 to about 1.35.
		Assert.InRange(Angles.y, 1.3f, 1.4f);
	}
	
	[Fact]
	public void ReversedControlsFlipPitchOnly(){
		// Compared with the 0.5 stick case, only the sign of pitch changes.
		Play("reverse on", "stick 0.5 0.5", "run 0.02");
		Assert.Equal(-0.54f, Angles.x, 3);
		Assert.Equal(0.54f, Angles.y, 3);
	}
	
	[Fact]
	public void BarrelRollsSpinSlideAndEnd(){
		Play("run 0.1", "roll L", "run 0.02");
		// Rolling left slides the ship 0.2 units in x in its first frame.
		Assert.Equal(-0.2f, Position.x, 2);
		Play("run 0.48");
		Assert.True(scriptXwingOpen.RollL);
		Assert.Equal(125, Angles.z, 0);
		Play("run 1");
		Assert.False(scriptXwingOpen.RollL);
		Play("run 2");
		float x = Position.x;
		Play("roll R", "run 0.02");
		Assert.Equal(x + 0.2f, Position.x, 1);
		// The right roll is still on 1.40 s after it starts and over by 1.44 s.
		Play("run 1.38");
		Assert.True(scriptXwingOpen.RollR);
		Play("run 0.04");
		Assert.False(scriptXwingOpen.RollR);
	}
	
	[Fact]
	public void AfterburnerStartsOnATapAndEndsOnADoubleTap(){
		Play("tap 1");
		Assert.True(level.xwing.Afterburners.active);
		Assert.False(level.xwing.Reticle.active);
		Assert.Equal(1, level.xwing.TurnRate);
		Assert.Equal(45, scriptXwingOpen.AccSensitivity);
		Assert.Contains("AfterBurn", Engine.played);
		float z = Position.z;
		Play("run 1");
		// The afterburner triples speed: 54 units a second against 18.
		Assert.Equal(z + 54, Position.z, 2);
		Play("tap 2");
		Assert.False(level.xwing.Afterburners.active);
		Assert.True(level.xwing.Reticle.active);
		Assert.Equal(3, level.xwing.TurnRate);
		Assert.Equal(90, scriptXwingOpen.AccSensitivity);
		z = Position.z;
		Play("run 1");
		Assert.Equal(z + 18, Position.z, 2);
	}
	
	[Fact]
	public void AfterburnerEndsByItsCountdown(){
		// The burn outlasts 6 seconds and is over before 9.
		Play("tap 1", "run 6");
		Assert.True(level.xwing.Afterburners.active);
		Play("run 3");
		Assert.False(level.xwing.Afterburners.active);
		Assert.Equal(90, scriptXwingOpen.AccSensitivity);
	}
	
	[Fact]
	public void AfterburnerEndsByFiring(){
		Play("tap 1", "fire on", "run 0.3");
		Assert.False(level.xwing.Afterburners.active);
		Assert.Equal(90, scriptXwingOpen.AccSensitivity);
	}
	
	[Fact]
	public void TouchFireFromSockets1And2AtFireRate(){
		Play("run 1", "fire on", "run 0.02");
		Assert.Equal(2, Spawned("xwinglasers"));
		Assert.Equal(2, Spawned("xwinglasers2"));
		Assert.Equal(level.xwing.xwingLaserSocket.position, Engine.spawned[0].transform.position);
		Assert.Equal(level.xwing.xwingLaserSocket2.position, Engine.spawned[2].transform.position);
		// 19.36 = 18 from the first second, plus 0.36 from this frame, plus the socket's local z
		// of 1, so lasers are placed after the frame's move.
		Assert.Equal(19.36f, Engine.spawned[0].transform.position.z, 2);
		Assert.Equal(2, Engine.played.Count(s => s == "laser"));
		Play("run 0.18");
		// Counts at 1.20 s and 1.24 s show the next volley of four comes between 0.18 and 0.22 s
		// after the first.
		Assert.Equal(4, Engine.spawned.Count);
		Play("run 0.04");
		Assert.Equal(8, Engine.spawned.Count);
	}
	
	[Fact]
	public void SpaceKeyFiresFromSockets3And4AtTheirOwnRates(){
		Play("space on", "run 1");
		Assert.Equal(3, Engine.spawned.Count);
		Assert.Equal(3, Spawned("xwinglasers"));
		// In one second the two lower sockets fire three shots in all, alternating -3, 3, -3 in x.
		Assert.Equal(new[] { -3f, 3f, -3f }, Engine.spawned.Select(o => o.transform.position.x));
		Assert.All(Engine.spawned, o => Assert.Equal(-1, o.transform.position.y));
	}
	
	[Theory]
	[InlineData("xwingLaserSocket3", 3)]
	[InlineData("xwingLaserSocket4", -3)]
	public void SpaceKeyFiresOnlyFromTheSocketsSet(string socket, float x){
		// Clearing one socket field leaves the other lower socket still firing.
		typeof(scriptXwingOpen).GetField(socket).SetValue(level.xwing, null);
		Play("space on", "run 1");
		Assert.NotEmpty(Engine.spawned);
		Assert.All(Engine.spawned, o => Assert.Equal(x, o.transform.position.x));
	}
	
	[Fact]
	public void WallTurnsTheShipBack(){
		// At 18 units a second the turn comes as the ship passes about z 215, between the 597th
		// and 598th frame.
		Play("run 11.94");
		Assert.Equal(0, Angles.y, 1);
		Play("run 0.02");
		Assert.Equal(180, Angles.y, 1);
		Play("run 1");
		Assert.InRange(Position.z, 196, 198);
	}
	
	[Theory]
	[InlineData(1, 1)]
	[InlineData(-1, 1)]
	[InlineData(-1, -1)]
	[InlineData(1, -1)]
	public void CornerPushes30InwardOnBothAxes(float sideX, float sideZ){
		// One frame first lets Start run before the ship is placed, heading diagonally outward at
		// ±212 on both axes.
		Play("run 0.02");
		level.ship.transform.position = new Vector3(sideX * 212, 0, sideZ * 212);
		level.ship.transform.rotation = Quaternion.Euler(0, sideX * (sideZ > 0 ? 45 : 135), 0);
		Play("run 0.02");
		// The frame's 0.36-unit move adds about 0.25 per axis outward, and the push takes 30 off:
		// 212.25 - 30 = 182.25.
		Assert.Equal(sideX * 182.25f, Position.x, 2);
		Assert.Equal(sideZ * 182.25f, Position.z, 2);
	}
	
	[Fact]
	public void PauseStopsMovementAndTimers(){
		Play("stick 0.5 0.5", "tap 1", "pause on");
		Vector3 position = Position;
		Vector3 angles = Angles;
		Play("run 20");
		Assert.Equal(position, Position);
		Assert.Equal(angles, Angles);
		// Only the tap's single frame counted, and the burn is still on after 20 paused seconds.
		Assert.Equal(0.02f, Time.time);
		Assert.True(level.xwing.Afterburners.active);
	}
	
	[Fact]
	public void ShieldHitsEndInLosingControl(){
		Play("run 0.02", "hit GreenLaser", "hit TurboGreenLaser", "hit Enemy");
		// 100 - 10 - 25 - 50 = 15 shield points are left; the next 50-point hit takes them below
		// zero.
		Assert.Equal(15, level.manager.shields);
		Assert.Equal(3, Spawned("damagefx"));
		Assert.Equal(3, Engine.played.Count(s => s == "damagefx"));
		Assert.True(scriptXwingOpen.playerAlive);
		Play("hit Enemy");
		Assert.Equal(4, SceneManager.lives);
		Assert.False(scriptXwingOpen.playerAlive);
		// Running out of shields spawns the out-of-control fighter, not the death explosion.
		Assert.Equal(1, Spawned("OCStarfighter"));
		Assert.Equal(0, Spawned("deathexp"));
		Assert.False(level.body.enabled);
		Assert.False(level.xwing.Engines.active);
	}
	
	[Theory]
	[InlineData("DStarSurface")]
	[InlineData("DSTurboLaser")]
	[InlineData("DeflectionTower")]
	[InlineData("DeflectionTowerS")]
	[InlineData("Xwing")]
	[InlineData("Asteroid")]
	[InlineData("MineBlastZone")]
	[InlineData("Shield")]
	public void InstantDeath(string tag){
		Play("run 0.02", "hit " + tag);
		Assert.Equal(4, SceneManager.lives);
		Assert.False(scriptXwingOpen.playerAlive);
		Assert.Equal(1, Spawned("deathexp"));
		Assert.Equal(1, Spawned("ExplodedXwing"));
		Assert.Equal(new[] { "deathExp" }, Engine.played);
		Assert.False(level.body.enabled);
		Assert.True(level.ship.GetComponent(typeof(AudioSource)) is AudioSource { mute: true });
	}
	
	[Theory]
	[InlineData("Level1")]
	[InlineData("Level3")]
	public void RespawnAfterTheCountdown(string levelName){
		level = new Level(levelName);
		// The laser hit is undone at respawn: shields are back at 100, and the ship returns near
		// the Respawn point at y 100.
		Play("run 0.02", "hit GreenLaser", "hit Asteroid", "run 5");
		Assert.False(scriptXwingOpen.playerAlive);
		Play("run 3");
		Assert.True(scriptXwingOpen.playerAlive);
		Assert.True(level.body.enabled);
		Assert.Equal(100, level.manager.shields);
		Assert.Equal(100, Position.y, 2);
		Assert.InRange(Position.z, -100, -50);
		Assert.All(level.enemies, e => Assert.True(((dynamic)e.GetComponent(typeof(MonoBehaviour))).playerAlive));
	}
	
	[Theory]
	[InlineData(61, "AlphaSquadronEnterName")]
	[InlineData(60, "AlphaSquadronGameOver")]
	public void EndOfTheRun(int highscore, string scene){
		SceneManager.lives = 1;
		// A HIGHSCORE of 61 beats the fifth score of 60 and leads to name entry; an equal one does
		// not.
		Play("pref Score1 100", "pref Score2 90", "pref Score3 80", "pref Score4 70", "pref Score5 60", "pref HIGHSCORE " + highscore);
		Play("run 0.02", "hit Asteroid", "run 10");
		Assert.Equal(scene, Application.loadedLevelName);
	}
	
	[Theory]
	[InlineData(-6, "Victory")]
	[InlineData(-5, "Level1")]
	public void Level7WinNeedsPowerGensAtMinus6(int powerGens, string scene){
		// With -5 generators the scene name stays Level1, the name the Level constructor set.
		Play("run 0.02", "powergens " + powerGens, "hit Boundary5");
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
