/*
 * Tells whether a type has a public instance method of the given name that is not marked with
 * DisregardFunction.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
public class MethodFinder
{
	[return: MarshalAs(UnmanagedType.U1)]
	public static bool ImplementsMethod(Type type, string methodName)
	{
		MemberInfo[] member = type.GetMember(methodName, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public);
		if (member.Length > 0)
		{
			// Only the first method found is checked, and inherit false ignores a mark on an
			// overridden base method.
			object[] customAttributes = member[0].GetCustomAttributes(Type.GetType("MelneZo.DisregardFunction"), false);
			if (customAttributes == null)
			{
				return true;
			}
			if (customAttributes.Length == 0)
			{
				return true;
			}
		}
		return false;
	}
}
