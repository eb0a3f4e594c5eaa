// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// MonoBehaviour with its lifecycle messages and coroutines. Only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// The copy is placed at the origin with no rotation, unlike Unity, whose single-argument
		/// Instantiate keeps the original's position and rotation.
		/// </summary>
		public static Object Instantiate(Object original) { return Instantiate(original, Vector3.zero, Quaternion.identity); }

		/// <summary>
		/// The rotation argument is ignored here, while Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = GameObject.Clone(source, null);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.Wake();
			return original is GameObject ? (Object)copy : copy.GetComponent(original.GetType());
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.m_KeepOnLoad = true;
		}

		/// <summary>
		/// Only a GameObject is queued for destruction; a component passed here stays in place,
		/// unlike Unity, which removes that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null) Engine.s_ToDestroy.Add(go);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				T found = go.GetComponent<T>();
				if (found != null) return found;
			}
			return null;
		}

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// Unity's null check: a destroyed object, or a component of one, equals null (so a
		// singleton's cached instance is built again after its object went).
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(Live(a), Live(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return base.Equals(other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		private static Object Live(Object o)
		{
			GameObject go = o is Component ? ((Component)o).m_GameObject : o as GameObject;
			return go is not null && go.m_Destroyed ? null : o;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_KeepOnLoad;
		internal bool m_Destroyed;
		private bool m_Active = true;

		public Transform transform { get; private set; }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy { get { return m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.m_GameObject = this;
			m_Components.Add(transform);
			Engine.s_Objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Split(new[] { '/' }, 2);
				foreach (GameObject root in Engine.s_Objects.ToArray())
				{
					if (root.transform.parent != null || root.name != parts[0] || !root.activeInHierarchy) continue;
					Transform found = root.transform.Find(parts[1]);
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Engine.s_Objects.ToArray())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// Deactivating sends no OnDisable here, whereas Unity sends OnDisable to the behaviours
		/// that stop running.
		/// </summary>
		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			if (activeInHierarchy) Wake(true);
		}

		// Awake (and OnEnable) for every component of this object and its children that now runs;
		// on activation (enable) the ones already awake get OnEnable again.
		internal void Wake(bool enable = false)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				// OnEnable is sent whatever the behaviour's enabled flag says, while Unity sends
				// it only to enabled behaviours.
				if (mb.m_Awoken) { if (enable) mb.Invoke("OnEnable"); continue; }
				mb.m_Awoken = true;
				mb.Invoke("Awake");
				mb.Invoke("OnEnable");
			}
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.Wake(enable);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = MonoBehaviour.FindMethod(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Copies a hierarchy as Instantiate does: same components with their field values.
		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_Active = source.m_Active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				// Every instance field, public or private, is copied as it stands, so references
				// into the source hierarchy still point at the source; Unity copies serialized
				// fields only and redirects references within the copied hierarchy to the copies.
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(cc, f.GetValue(c));
				cc.m_GameObject = copy;
				MonoBehaviour mb = cc as MonoBehaviour;
				if (mb != null) { mb.m_Awoken = false; mb.m_Started = false; }
				copy.m_Components.Add(cc);
			}
			foreach (Transform child in source.transform.m_Children) Clone(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public T GetComponent<T>() where T : class { return m_GameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> m_Children = new List<Transform>();
		private Transform m_Parent;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		/// <summary>
		/// This reads and writes localPosition and ignores the parents' positions, while in Unity
		/// position is the world position.
		/// </summary>
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

		public Transform parent
		{
			get { return m_Parent; }
			// Reparenting keeps localPosition, so the world placement follows the new parent;
			// Unity's parent setter keeps the world position and changes localPosition instead.
			set
			{
				if (m_Parent != null) m_Parent.m_Children.Remove(this);
				m_Parent = value;
				if (value != null) value.m_Children.Add(this);
			}
		}

		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.m_Children.Find(c => c.name == part);
				if (current == null) return null;
			}
			return current;
		}

		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this only stores the flag and sends neither OnEnable nor OnDisable, unlike
		/// Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		/// <summary>
		/// The coroutine starts even on an inactive object and keeps running after deactivation,
		/// ending only when its object is destroyed; Unity refuses to start a coroutine on an
		/// inactive object and stops coroutines when the object is deactivated.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			Engine.s_Coroutines.Add(co);
			co.Step();
			return co;
		}

		internal void Invoke(string message)
		{
			MethodInfo m = FindMethod(GetType(), message, null);
			if (m != null && m.GetParameters().Length == 0) m.Invoke(this, null);
		}

		// The most derived method of that name, public or not, taking no argument or one that fits.
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0) return m;
					if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
				}
			return null;
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		private object m_Wait;
		private float m_WaitUntil;
		internal bool m_Done;
		internal int m_Frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		internal bool Ready()
		{
			if (m_Frame == Time.frameCount) return false;
			if (m_Wait is WaitForSeconds) return Time.time >= m_WaitUntil;
			if (m_Wait is WWW) return ((WWW)m_Wait).isDone;
			if (m_Wait is Coroutine) return ((Coroutine)m_Wait).m_Done;
			return true;
		}

		internal void Step()
		{
			m_Frame = Time.frameCount;
			while (!m_Done)
			{
				if (m_Owner.gameObject.m_Destroyed) { m_Done = true; return; }
				IEnumerator top = m_Stack.Peek();
				if (!top.MoveNext())
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) m_Done = true;
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) { m_Stack.Push((IEnumerator)current); continue; }
				m_Wait = current;
				if (current is WaitForSeconds) m_WaitUntil = Time.time + ((WaitForSeconds)current).m_Seconds;
				return;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
