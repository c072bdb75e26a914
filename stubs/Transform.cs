// Unity engine stand-in: place and turn of a GameObject, held relative to its parent
// (no scale), so children such as laser sockets move with the ship.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		
		public Transform parent {
			get { return parentTransform; }
			set { parentTransform = value; value.children.Add(this); }
		}
		
		public Vector3 position {
			get { return parent ? parent.rotation * localPosition + parent.position : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
		}
		
		public Quaternion rotation {
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = Quaternion.Normalize(parent ? Quaternion.Inverse(parent.rotation) * value : value); }
		}
		
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		
		public void Rotate(Vector3 eulers){ rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		
		public void Rotate(float x, float y, float z){ Rotate(new Vector3(x, y, z)); }
		
		public void Translate(Vector3 translation){ position = position + rotation * translation; }
	}
}
