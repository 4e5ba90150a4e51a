// A plain stand-in of the Boo runtime (namespace Boo.Lang.Runtime) for running the game's scripts here:
// the late-bound services that the compiled UnityScript calls, with only the members the scripts call.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The member by that name when the name is not empty, then the item at the index.</summary>
		public static object GetSlice(object target, string name, object[] args)
		{
			IList list = (IList)(name.Length > 0 ? GetMember(target, name) : target);
			return list[UnboxInt32(args[0])];
		}

		/// <summary>As GetSlice, but sets the item at args[0] to args[1].</summary>
		public static void SetSlice(object target, string name, object[] args)
		{
			IList list = (IList)(name.Length > 0 ? GetMember(target, name) : target);
			int index = UnboxInt32(args[0]);
			object value = args[1];
			Type item = list.GetType().GetElementType();
			list[index] = item != null && item != typeof(object) ? Coerce(value, item) : value;
		}

		/// <summary>
		/// Arithmetic and comparison on boxed numbers: int with int stays int, so 50 / 5 is 10; with a float
		/// it is float. op_Addition with a string joins the text.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
			{
				return string.Concat(lhs, rhs);
			}
			if (lhs is int a && rhs is int b)
			{
				switch (operatorName)
				{
					case "op_Addition": return a + b;
					case "op_Subtraction": return a - b;
					case "op_Multiply": return a * b;
					case "op_Division": return a / b;
				}
			}
			double x = Convert.ToDouble(lhs);
			double y = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_Addition": return (float)(x + y);
				case "op_Subtraction": return (float)(x - y);
				case "op_Multiply": return (float)(x * y);
				case "op_Division": return (float)(x / y);
				case "op_LessThan": return x < y;
				case "op_GreaterThan": return x > y;
				case "op_LessThanOrEqual": return x <= y;
				case "op_GreaterThanOrEqual": return x >= y;
			}
			throw new ArgumentException("unknown operator " + operatorName);
		}

		/// <summary>Numbers by value across int and float; anything else by Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null)
			{
				return lhs == rhs;
			}
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null)
			{
				return false;
			}
			if (value is bool b)
			{
				return b;
			}
			return !IsNumber(value) || Convert.ToDouble(value) != 0.0;
		}

		public static int Len(object value)
		{
			return value is string text ? text.Length : ((ICollection)value).Count;
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		/// <summary>A float is cut toward zero.</summary>
		public static int UnboxInt32(object value)
		{
			return value is int i ? i : (int)Convert.ToDouble(value);
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
			{
				return value;
			}
			if (toType.IsArray && value is ICollection items)
			{
				System.Array copy = System.Array.CreateInstance(toType.GetElementType(), items.Count);
				items.CopyTo(copy, 0);
				return copy;
			}
			return Convert.ChangeType(value, toType);
		}

		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			if (property != null)
			{
				property.SetValue(target, value);
			}
			else
			{
				target.GetType().GetField(name, Members).SetValue(target, value);
			}
		}

		internal static object GetMember(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name, Members);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name, Members).GetValue(target);
		}

		private static bool IsNumber(object value)
		{
			return value is int || value is float || value is double || value is long;
		}
	}
}
