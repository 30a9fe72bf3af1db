// Unity's stand-in, not the engine: objects, components and behaviours, with only the members that
// the game's scripts call, each doing what Unity does for them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Here only a null reference is false. Unity's operator also gives false for a destroyed
		/// object.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent (typeof(Transform));
			foreach (Type type in components)
				AddComponent (type);
			Host.objects.Add (this);
		}

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Camera camera { get { return GetComponent<Camera> (); } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		// Unity's serializer makes every public GUIStyle of a component; the stand-in names it after its field.
		internal Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			foreach (FieldInfo field in type.GetFields ())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue (component) == null)
					field.SetValue (component, new GUIStyle { name = field.Name });
			return component;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent (typeof(T));
		}

		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public void SetActiveRecursively (bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively (state);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } }

		public Collider collider { get { return GetComponent<Collider> (); } }

		public Camera camera { get { return GetComponent<Camera> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			// This stub adds the transform to the new parent's children and leaves an earlier
			// parent's list as it was. Unity moves it from one parent to the other and accepts
			// null to unparent.
			set { parentTransform = value; value.children.Add (this); }
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// Nothing is rotated or scaled in the stand-in, so local space is only offset.
		public Vector3 InverseTransformPoint (Vector3 point)
		{
			return point - position;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub, so changing it calls neither OnEnable nor OnDisable, as
		/// Unity's property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Host.StartCoroutine (this, routine);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Host.invokes.Add (new Host.Invoke { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke ()
		{
			Host.invokes.RemoveAll (i => i.owner == this);
		}

		// Unity calls its messages (Start, Update, OnGUI, OnTriggerEnter, ...) by name, private ones too,
		// and logs what a script throws without stopping the others.
		internal object Call (string method, params object[] args)
		{
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return info == null ? null : info.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Debug.Log ("Exception in " + GetType ().Name + "." + method + ": " + e.InnerException);
				return null;
			}
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
