// Stand-ins for the two small runtime libraries that the scripts were compiled against: the Boo
// runtime's RuntimeServices and UnityScript's Array. Only the members that the scripts call.
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string _left, string _right) => _left + _right;

		/// <summary>
		/// Numbers are equal by value whatever their types; anything else by Equals.
		/// </summary>
		public static bool EqualityOperator(object _left, object _right)
		{
			if (isNumber(_left) && isNumber(_right))
			{
				return System.Convert.ToDouble(_left) == System.Convert.ToDouble(_right);
			}
			return Equals(_left, _right);
		}

		private static bool isNumber(object _value) => _value is sbyte || _value is byte || _value is short || _value is ushort || _value is int || _value is uint || _value is long || _value is ulong || _value is float || _value is double || _value is decimal;
	}
}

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
