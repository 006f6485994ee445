// Stand-in for the Unity engine: Component, Behaviour, MonoBehaviour (life cycle, coroutines, invokes) and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { gameObject.Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { gameObject.Send(methodName, value, true); }
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour) ((MonoBehaviour)this).Refresh();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, isOn, started;
		internal Action[] loops;
		internal int inLoops;
		List<Coroutine> routines;

		// Awake once when first active; OnEnable/OnDisable as it becomes active and enabled or stops being so.
		internal void Refresh()
		{
			GameObject go = gameObject;
			if (go.Quiet || dying) return;
			if (!awake && go.activeInHierarchy)
			{
				awake = true;
				Engine.Call(this, "Awake");
				if (dying) return;
			}
			bool act = go.activeInHierarchy;
			if (act && mEnabled && awake)
			{
				if (isOn) return;
				isOn = true;
				Engine.Register(this);
				Engine.Call(this, "OnEnable");
				return;
			}
			if (isOn)
			{
				isOn = false;
				Engine.Call(this, "OnDisable");
			}
			if (!act) StopAllCoroutines();
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			if (routines == null) routines = new List<Coroutine>();
			else routines.RemoveAll(r => r.done);
			Coroutine c = new Coroutine(this, routine);
			routines.Add(c);
			Engine.routines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			if (routines != null)
				foreach (Coroutine c in routines)
					if (c.routine == routine) c.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}

		public void StopAllCoroutines()
		{
			if (routines == null) return;
			foreach (Coroutine c in routines)
				c.done = true;
			routines.Clear();
		}

		/// <summary>
		/// When it is due, a name with no matching method is skipped silently because Engine.Call
		/// finds none, whereas Unity logs that the method couldn't be called.
		/// </summary>
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Invocation(this, methodName, time, 0)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Invocation(this, methodName, time, repeatRate)); }

		public void CancelInvoke() { CancelInvoke(null); }

		public void CancelInvoke(string methodName)
		{
			foreach (Invocation v in Engine.invokes)
				if (v.target == (object)this && (methodName == null || v.method == methodName)) v.dead = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	class Invocation
	{
		internal readonly MonoBehaviour target;
		internal readonly string method;
		internal readonly float rate;
		internal double due;
		internal bool dead;

		internal Invocation(MonoBehaviour target, string method, float time, float rate)
		{
			this.target = target;
			this.method = method;
			this.rate = rate;
			due = Engine.time + time;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Only isDone exists in this stub, whereas Unity's AsyncOperation also has progress,
		/// priority and allowSceneActivation.
		/// </summary>
		public bool isDone { get; internal set; }
	}

	// yield null: next frame; WaitForSeconds: game time; WaitForEndOfFrame: end of this frame; IEnumerator/Coroutine/AsyncOperation: until done.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done, endOfFrame;
		object wait;
		double resumeAt;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Ready(bool atEndOfFrame)
		{
			if (done || atEndOfFrame != endOfFrame || !atEndOfFrame && frame >= Engine.frame || Engine.time + 1e-5 < resumeAt) return false;
			Coroutine c = wait as Coroutine;
			AsyncOperation a = wait as AsyncOperation;
			return (c == null || c.done) && (a == null || a.isDone);
		}

		internal void Advance()
		{
			frame = Engine.frame;
			wait = null;
			endOfFrame = false;
			resumeAt = 0;
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); more = false; }
			if (!more)
			{
				done = true;
				return;
			}
			object y = routine.Current;
			if (y is WaitForSeconds) resumeAt = Engine.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame) endOfFrame = true;
			else if (y is IEnumerator) wait = owner.StartCoroutine((IEnumerator)y);
			else wait = y;
		}
	}
}
