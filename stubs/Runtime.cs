// Stand-in for Boo's and UnityScript's runtime helpers (not served by NuGet): the late-bound calls
// that the scripts converted from UnityScript make, done by reflection and C#'s own operators.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A public field or property by name.
		public static object GetProperty(object target, string name)
		{
			var member = target.GetType().GetMember(name)[0];
			return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		}

		// A number is converted to the member's type, so 13 goes into a float.
		public static void SetProperty(object target, string name, object value)
		{
			var member = target.GetType().GetMember(name)[0];
			var field = member as FieldInfo;
			var type = field != null ? field.FieldType : ((PropertyInfo)member).PropertyType;
			if (type.IsPrimitive)
				value = Convert.ChangeType(value, type);
			if (field != null)
				field.SetValue(target, value);
			else
				((PropertyInfo)member).SetValue(target, value);
		}

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

		// Numbers are computed as C# does for their types.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			dynamic a = lhs, b = rhs;
			switch (operatorName) {
				case "op_Addition": return a + b;
				case "op_Subtraction": return a - b;
				case "op_Multiply": return a * b;
				case "op_Division": return a / b;
				case "op_GreaterThan": return a > b;
				case "op_GreaterThanOrEqual": return a >= b;
			}
			throw new MissingMethodException(operatorName);
		}

		public static bool ToBool(object value) => value is bool b ? b : value != null;
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// Calls the target's public method by name.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) => target.GetType().GetMethod(name).Invoke(target, args);
	}
}
