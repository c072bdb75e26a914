// Unity engine stand-in: a rotation, with the math done by System.Numerics. Euler angles are in
// degrees and applied about z, then x, then y, as in Unity.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;
		
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		
		public static Quaternion Euler(float x, float y, float z){
			float r = MathF.PI / 180;
			return From(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}
		
		/// <summary>Angles in 0..360 that give this rotation back through Euler.</summary>
		public Vector3 eulerAngles {
			get {
				Quaternion q = Normalize(this);
				float m12 = 2 * (q.y * q.z - q.w * q.x);
				float pitch = MathF.Asin(Math.Clamp(-m12, -1, 1));
				float yaw, roll = 0;
				if(MathF.Abs(m12) < 0.99999f){
					yaw = MathF.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
					roll = MathF.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
				}else{
					yaw = MathF.Atan2(-2 * (q.x * q.z - q.w * q.y), 1 - 2 * (q.y * q.y + q.z * q.z));
				}
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}
		
		/// <summary>
		/// Like Unity's Slerp, t is clamped to 0..1, so values outside that range give a or b.
		/// </summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t){ return From(N.Quaternion.Slerp(To(a), To(b), Math.Clamp(t, 0, 1))); }
		
		public static Quaternion Inverse(Quaternion q){ return From(N.Quaternion.Inverse(To(q))); }
		
		public static Quaternion Normalize(Quaternion q){ return From(N.Quaternion.Normalize(To(q))); }
		
		public static Quaternion operator *(Quaternion a, Quaternion b){ return From(To(a) * To(b)); }
		
		public static Vector3 operator *(Quaternion q, Vector3 v){
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), To(q));
			return new Vector3(r.X, r.Y, r.Z);
		}
		
		private static float Degrees(float radians){ return (radians * 180 / MathF.PI % 360 + 360) % 360; }
		
		private static N.Quaternion To(Quaternion q){ return new N.Quaternion(q.x, q.y, q.z, q.w); }
		
		private static Quaternion From(N.Quaternion q){ return new Quaternion(q.X, q.Y, q.Z, q.W); }
	}
}
