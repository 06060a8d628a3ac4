// Stand-in for the Boo language runtime that UnityScript code compiles against (no registry
// serves it): the RuntimeServices members that 002_CompilerGenerated calls.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The value as the target type, through a conversion the target or the value's type declares.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			foreach (Type owner in new[] { toType, value.GetType() })
				foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
					if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == toType
						&& m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
						return m.Invoke(null, new[] { value });
			return Convert.ChangeType(value, toType);
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }

		/// <summary>Numbers are equal by value whatever their type; other values by Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }
	}
}
