// Stand-in for the NGUI kit: EventDelegate, the handler lists of buttons and tweens
// (UIButton.onClick, UITweener.onFinished). A handler the code adds is a callback; one the prefab
// holds is serialized as a target script, a method name and the method's arguments.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	/// <summary>
	/// An argument of a serialized handler: the object the prefab gives it.
	/// </summary>
	[System.Serializable]
	public class Parameter
	{
		public Object obj;
	}

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	[System.NonSerialized] Callback mCallback;

	/// <summary>
	/// A one-shot handler is dropped from its list after it has run once.
	/// </summary>
	public bool oneShot = false;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public bool Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return true;
		}
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo method = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) return false;
		object[] args = new object[method.GetParameters().Length];
		for (int i = 0; i < args.Length && mParameters != null && i < mParameters.Length; ++i)
			args[i] = mParameters[i].obj;
		method.Invoke(mTarget, BindingFlags.DoNotWrapExceptions, null, args, null);
		return true;
	}

	/// <summary>
	/// Runs every handler of the list in order; one-shot handlers are removed once they ran. A
	/// handler may change the list while it runs.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del != null)
			{
				del.Execute();
				if (i >= list.Count) break;
				if (list[i] != del) continue;
				if (del.oneShot)
				{
					list.RemoveAt(i);
					continue;
				}
			}
			++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	/// <summary>
	/// Adds the callback unless the list already holds it, and returns its entry.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.mCallback == callback) return del;
		}
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	/// <summary>
	/// Puts an existing entry back on a list, unless its callback is already there.
	/// </summary>
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.mCallback == ev.mCallback) return;
		}
		EventDelegate ed = new EventDelegate(ev.mCallback);
		ed.oneShot = oneShot;
		list.Add(ed);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
		{
			EventDelegate del = list[i];
			if (del != null && del.mCallback == callback)
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}
