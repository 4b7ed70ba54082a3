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

		public Array()
		{
		}

		/// <summary>Starts with _length empty slots.</summary>
		public Array(int _length)
		{
			for (int i = 0; i < _length; i++)
			{
				items.Add(null);
			}
		}

		public int length => items.Count;
		public object this[int _index] => items[_index];
		public void Add(object _item) => items.Add(_item);
		public void Clear() => items.Clear();

		/// <summary>
		/// A typed array of the items; an empty slot becomes the type's default.
		/// </summary>
		public System.Array ToBuiltin(System.Type _type)
		{
			var typed = System.Array.CreateInstance(_type, items.Count);
			for (int i = 0; i < items.Count; i++)
			{
				if (items[i] != null)
				{
					typed.SetValue(items[i], i);
				}
			}
			return typed;
		}
	}
}
