// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with Unity's lifetime rules (Awake inside AddComponent, Destroy at the end of the
// frame, == null and the bool test false for a destroyed object).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name = string.Empty;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return this == (o as Object); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) Engine.pendingDestroy.Add(obj);
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }

		internal virtual void DestroyNow() { destroyed = true; }

		internal static List<T> FindAll<T>() where T : Component
		{
			var found = new List<T>();
			foreach (GameObject g in Engine.gameObjects)
				foreach (Component c in g.components)
					if (c is T && !c.destroyed) found.Add((T)c);
			return found;
		}

		/// <summary>
		/// Copies the GameObject of the original (or the original GameObject) with copies of its
		/// components, their public fields copied, and returns the copy of the original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored and child GameObjects are not copied, unlike
			// Unity's Instantiate, which sets the copy's rotation and copies the whole hierarchy.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			var map = new Dictionary<object, object> { { source, copy }, { source.transform, copy.transform } };
			var pairs = new List<KeyValuePair<Component, Component>>();
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (var pair in pairs)
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						// Only public fields are copied; a private field marked SerializeField is
						// left at its default, while Unity copies it. A field that refers to the
						// source GameObject, its Transform or one of its components is pointed at
						// the matching part of the copy, through map.
						if (f.IsNotSerialized) continue;
						object v = f.GetValue(pair.Key);
						object mapped;
						if (v != null && map.TryGetValue(v, out mapped)) v = mapped;
						f.SetValue(pair.Value, v);
					}
				copy.Attach(pair.Value);
			}
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			return original is GameObject ? (Object)copy : (Object)map[original];
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform _transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform.gameObject = this;
			components.Add(_transform);
			Engine.gameObjects.Add(this);
		}

		public Transform transform { get { return _transform; } }

		public GameObject gameObject { get { return this; } }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) Engine.Register(b);
		}

		public Component GetComponent(string className)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == className) return c;
			return null;
		}

		internal Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			base.DestroyNow();
			foreach (Component c in components.ToArray()) c.DestroyNow();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.gameObjects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(string className) { return gameObject.GetComponent(className); }

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (this is Transform) { gameObject.DestroyNow(); return; }
			base.DestroyNow();
			gameObject.components.Remove(this);
		}
	}

	/// <summary>
	/// Behaviour has no enabled flag here, unlike Unity's Behaviour, so a component cannot be
	/// turned off without destroying it.
	/// </summary>
	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal int guiDepth;
		internal readonly int order = Engine.NextOrder();

		/// <summary>Runs the routine at once up to its first yield; the engine resumes it.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		internal override void DestroyNow()
		{
			base.DestroyNow();
			Engine.behaviours.Remove(this);
		}
	}

	/// <summary>
	/// Position, scale and parent. A child keeps its offset from its parent, so it moves with it.
	/// </summary>
	public class Transform : Component
	{
		private Vector3 localPosition;
		private Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
				position = world;
			}
		}
	}

	public sealed class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
