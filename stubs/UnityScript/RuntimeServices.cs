// Stand-in for the UnityScript runtime that the converted scripts call: Boo's
// Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang.UnityRuntimeServices. Each call does by
// reflection what it names, on fields as well as properties. No registry serves Boo.Lang.
using System;
using System.Collections;
using System.Reflection;

namespace Boo.Lang
{
	internal static class Namespace { }
}

namespace UnityScript
{
	internal static class Namespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static MemberInfo Member(object target, string name)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				MemberInfo m = (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (m != null) return m;
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		internal static object Get(object target, string name)
		{
			MemberInfo m = Member(target, name);
			return m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
		}

		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo m = Member(target, name);
			Type type = m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
			object v = Coerce(value, type);
			if (m is FieldInfo field) field.SetValue(target, v);
			else ((PropertyInfo)m).SetValue(target, v);
			return value;
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		public static object GetSlice(object target, string name, object[] args) =>
			((IList)Get(target, name))[Convert.ToInt32(args[0])];

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs is UnityEngine.Object || rhs is UnityEngine.Object) return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static bool ToBool(object value) => value switch
		{
			null => false,
			bool b => b,
			UnityEngine.Object o => o,
			string s => s.Length > 0,
			IConvertible c => Convert.ToDouble(c) != 0,
			_ => true,
		};

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) => operatorName switch
		{
			"op_Addition" => (dynamic)lhs + (dynamic)rhs,
			"op_Subtraction" => (dynamic)lhs - (dynamic)rhs,
			"op_GreaterThan" => (dynamic)lhs > (dynamic)rhs,
			"op_LessThan" => (dynamic)lhs < (dynamic)rhs,
			_ => throw new NotSupportedException(operatorName),
		};

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static float UnboxSingle(object value) => Convert.ToSingle(value);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name) => Boo.Lang.Runtime.RuntimeServices.Get(target, name);

		// A method that returns IEnumerator on a script is started as a coroutine, as UnityScript
		// does with its coroutine functions.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result;
			try
			{
				result = target.GetType().InvokeMember(name,
					BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException);
				throw;
			}
			if (result is IEnumerator routine && target is UnityEngine.MonoBehaviour mb && scriptBaseType.IsInstanceOfType(target))
				return mb.StartCoroutine(routine);
			return result;
		}
	}
}
