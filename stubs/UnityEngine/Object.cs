// Stand-in for the Unity 4 engine (namespace UnityEngine), not the engine itself: scene objects,
// components and scripts with the members that src/ calls. Engine.cs holds the host's side.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>As in Unity, a destroyed object is false and equals null.</summary>
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a, aliveB = b;
			return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return base.Equals(other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject) Engine.destroying.Add(gameObject);
		}

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

		/// <summary>Copies a prefab, or a scene object, into the scene with copies of its components.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in copy.components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null)
				{
					script.started = false;
					script.Call("Awake");
				}
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keep;

		/// <summary>Puts a new object into the current scene.</summary>
		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			AddComponent<Transform>();
			if (inScene) Engine.scene.Add(this);
		}

		/// <summary>Host side: an object kept out of the scene, for Instantiate to copy.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return Shortcut<Renderer>(); } }
		public Collider collider { get { return Shortcut<Collider>(); } }
		public AudioSource audio { get { return Shortcut<AudioSource>(); } }
		public Animation animation { get { return Shortcut<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				T found = component as T;
				if (!ReferenceEquals(found, null)) return found;
			}
			return null;
		}

		/// <summary>Runs the new script's Awake at once when the object is in the scene.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour script = component as MonoBehaviour;
			if (inScene && script != null) script.Call("Awake");
			return component;
		}

		T Shortcut<T>() where T : Component, new()
		{
			T component = GetComponent<T>();
			return ReferenceEquals(component, null) ? AddComponent<T>() : component;
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(gameObject => gameObject.name == name);
		}

		/// <summary>Calls the method on each script of the object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null) script.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Calls the method by its name, private ones too, once its time has come.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { script = this, method = methodName, time = Time.time + time });
		}

		internal void Call(string method, object value = null)
		{
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null || destroyed) return;
			object[] arguments = found.GetParameters().Length == 0 ? null : new[] { value };
			found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
