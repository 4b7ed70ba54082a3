// Stand-in for UnityScript's Array, the small runtime library that the scripts were compiled
// against. Only the members that the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>
	/// A growable list of objects.
	/// </summary>
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int length => items.Count;
		public object this[int _index] => items[_index];
		public void Add(object _item) => items.Add(_item);
		public void Clear() => items.Clear();
	}
}
