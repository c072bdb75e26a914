// Unity engine stand-in: the base of every engine object. Instantiate clones a blank prefab,
// given by its transform (name and tag), at the given place and lists the clone in
// Engine.spawned for the host.
namespace UnityEngine {
	public class Object {
		public string name;
		
		public static implicit operator bool(Object o){ return !ReferenceEquals(o, null); }
		
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.spawned.Add(clone);
			return clone.transform;
		}
	}
}
