/*
 * Keeps an ordered list of Callback delegates that Invoke calls in insertion order. Add allows
 * duplicates, and each copy is called; Remove drops the first equal entry.
 */
using System;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class JSDelegate
{
	private ArrayList callbacks;

	public JSDelegate()
	{
		callbacks = new ArrayList();
	}

	public virtual void Add(CompilerGenerated.Callback callback)
	{
		callbacks.Add(callback);
	}

	public virtual void Remove(CompilerGenerated.Callback callback)
	{
		callbacks.Remove(callback);
	}

	public virtual void Invoke()
	{
		CompilerGenerated.Callback callback;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(callbacks);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is CompilerGenerated.Callback))
			{
				// Entries that are not already Callbacks are coerced by the runtime before the
				// call.
				current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(CompilerGenerated.Callback));
			}
			callback = (CompilerGenerated.Callback)current;
			callback.Invoke();
			UnityRuntimeServices.Update(enumerator, callback);
		}
	}
}
