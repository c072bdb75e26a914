// Unity engine stand-in: a part of a GameObject.
using System;

namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject;
		
		public Transform transform { get { return gameObject.transform; } }
		
		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }
	}
}
