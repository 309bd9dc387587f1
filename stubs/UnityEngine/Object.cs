// Stand-in of the Unity engine (UnityEngine.Object, GameObject and components): not the engine itself.
// It keeps the scene's objects in one registry and calls the components' messages the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		// Set when the scene that held the object is unloaded; the engine then compares it equal to null.
		internal bool destroyed;

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return (an || bn) ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal readonly MonoBehaviour owner;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}

	public class AsyncOperation
	{
		/// <summary>
		/// Always true in this stub, so a load is never seen pending; in Unity it stays false until
		/// the operation completes.
		/// </summary>
		public bool isDone { get { return true; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			// The engine runs a coroutine up to its first yield at once.
			if (StandIn.Engine.Step(co))
			{
				StandIn.Engine.coroutines.Add(co);
			}
			return co;
		}

		internal void Send(string message)
		{
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null)
			{
				try
				{
					m.Invoke(this, null);
				}
				catch (TargetInvocationException e)
				{
					StandIn.Engine.ReportException(GetType().Name + "." + message, e.InnerException);
				}
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			StandIn.Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in StandIn.Engine.objects)
			{
				// Takes the first registered match and does not skip objects flagged destroyed;
				// Unity's Find returns only live, active objects.
				if (g.name == name)
				{
					return g;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				StandIn.Engine.Added(mb);
			}
			return c;
		}
	}
}
