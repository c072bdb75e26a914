// Stand-in for the mobile touch-pad script that the scene hands in: it reads no device, its
// state is set by the host.
using UnityEngine;

public class Joystick : MonoBehaviour {
	public Vector2 position;
	public int tapCount;
	public bool fingerDown;
	
	public bool IsFingerDown(){ return fingerDown; }
}
