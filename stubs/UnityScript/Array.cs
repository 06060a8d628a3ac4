// Stand-in for the UnityScript runtime (no registry serves it): its dynamic Array and the
// UnityRuntimeServices members that 002_CompilerGenerated calls.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		private readonly ArrayList items = new ArrayList();

		public Array() { }

		/// <summary>An Array holding a .NET array's elements, as assigning new int[] { ... } to an Array makes.</summary>
		public static implicit operator Array(System.Array source)
		{
			var a = new Array();
			foreach (object item in source) a.items.Add(item);
			return a;
		}

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Add(object value) { items.Add(value); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		/// <summary>The elements joined by commas, as UnityScript prints an Array.</summary>
		public override string ToString() { return string.Join(",", (object[])items.ToArray()); }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Walks a collection; on a list, Update can write the current element back.</summary>
		public static IEnumerator GetEnumerator(object collection)
		{
			IList list = collection as IList;
			return list != null ? new ListEnumerator(list) : ((IEnumerable)collection).GetEnumerator();
		}

		/// <summary>A for-in loop's variable written back into the list it walks.</summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			ListEnumerator walker = enumerator as ListEnumerator;
			if (walker != null && !Equals(walker.Current, newValue)) walker.list[walker.index] = newValue;
		}

		private class ListEnumerator : IEnumerator
		{
			internal readonly IList list;
			internal int index = -1;
			public ListEnumerator(IList list) { this.list = list; }
			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }
		}
	}
}
