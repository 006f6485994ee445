// Stand-in for NGUI's EventDelegate: a callback in a list, run by Execute; one-shot ones are dropped after running.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback ();

	public Callback callback;
	public bool oneShot = false;

	public EventDelegate (Callback call) { callback = call; }

	public bool Execute ()
	{
		if (callback == null) return false;
		callback();
		return true;
	}

	static public EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	static public EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		foreach (EventDelegate del in list)
			if (del != null && del.callback == callback) return del;
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	// A callback may change the list while it runs, as NGUI allows.
	static public void Execute (List<EventDelegate> list)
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
				if (del.oneShot) { list.RemoveAt(i); continue; }
			}
			++i;
		}
	}
}
