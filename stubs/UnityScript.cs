// A plain stand-in of the UnityScript runtime (namespace UnityScript.Lang) for running the game's scripts
// here: the JavaScript-like Array and the late-bound UnityRuntimeServices, with only the members the
// scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	/// <summary>A list that grows when an item at or past its end is set.</summary>
	public class Array : IList
	{
		private readonly List<object> items = new List<object>();

		public Array()
		{
		}

		/// <summary>One int gives that many empty slots; anything else gives those items.</summary>
		public Array(params object[] values)
		{
			if (values.Length == 1 && values[0] is int size)
			{
				items.AddRange(new object[size]);
			}
			else
			{
				items.AddRange(values);
			}
		}

		public static implicit operator Array(System.Array values)
		{
			Array array = new Array();
			foreach (object value in values)
			{
				array.items.Add(value);
			}
			return array;
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}

		public int length { get { return items.Count; } }

		public int Count { get { return items.Count; } }

		public int push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public object pop()
		{
			object last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		/// <summary>The items from start up to, not including, end.</summary>
		public Array slice(int start, int end)
		{
			Array part = new Array();
			part.items.AddRange(items.GetRange(start, end - start));
			return part;
		}

		/// <summary>Takes out every item equal to the value.</summary>
		public void remove(object value)
		{
			items.RemoveAll(item => RuntimeServices.EqualityOperator(item, value));
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		int IList.Add(object value) { return push(value) - 1; }
		void IList.Clear() { items.Clear(); }
		bool IList.Contains(object value) { return items.Contains(value); }
		int IList.IndexOf(object value) { return items.IndexOf(value); }
		void IList.Insert(int index, object value) { items.Insert(index, value); }
		void IList.Remove(object value) { remove(value); }
		void IList.RemoveAt(int index) { items.RemoveAt(index); }
		void ICollection.CopyTo(System.Array array, int index) { ((ICollection)items).CopyTo(array, index); }
	}

	public static class UnityRuntimeServices
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Calls the target's method of that name that takes that many arguments.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			foreach (MethodInfo method in target.GetType().GetMethods(Members))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name == name && parameters.Length == args.Length)
				{
					object[] values = new object[args.Length];
					for (int i = 0; i < args.Length; i++)
					{
						values[i] = RuntimeServices.Coerce(args[i], parameters[i].ParameterType);
					}
					return method.Invoke(target, values);
				}
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		public static object GetProperty(object target, string name)
		{
			return RuntimeServices.GetMember(target, name);
		}

		public static IEnumerator GetEnumerator(object collection)
		{
			return ((IEnumerable)collection).GetEnumerator();
		}

		/// <summary>Writes each changed value-type member back into the object it was read from.</summary>
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				change.Propagate();
			}
		}

		public abstract class ValueTypeChange
		{
			internal abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			private readonly object target;
			private readonly string member;
			private readonly object value;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override void Propagate()
			{
				if (value is ValueType)
				{
					RuntimeServices.SetProperty(target, member, value);
				}
			}
		}
	}
}
