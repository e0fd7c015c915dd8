using System;
using System.Collections.Generic;
using System.Reflection;

namespace AssemblyCSharp
{
	/// <summary>
	/// Reflection helper: creates classes by name, reads and writes members by name, and runs a
	/// method on every class of an interface or base class.
	/// </summary>
	public class T
	{
		private const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>
		/// A row-name suffix that sorts by name in the same order as by number.
		/// </summary>
		public static string getOrderStr(int i)
		{
			return i.ToString("D6");
		}

		/// <summary>
		/// Creates every class of this assembly that implements or derives from tType, ordered by
		/// getStartSeq where the class has one, and calls sMethod on each when it is not empty.
		/// </summary>
		public static void excuteAllIMPMethod(Type tType, string sMethod, object[] constructorArgs, Type[] methodParaTypes, object[] methodArgs)
		{
			List<object> instances = new List<object>();
			foreach (Type type in tType.Assembly.GetTypes())
			{
				if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters || !tType.IsAssignableFrom(type))
				{
					continue;
				}
				instances.Add(Activator.CreateInstance(type, ALL, null, constructorArgs, null));
			}
			instances.Sort(delegate(object a, object b) { return getStartSeq(a).CompareTo(getStartSeq(b)); });
			if (StringDeal.isNull(sMethod))
			{
				return;
			}
			foreach (object o in instances)
			{
				o.GetType().GetMethod(sMethod, ALL).Invoke(o, methodArgs);
			}
		}

		private static int getStartSeq(object o)
		{
			MethodInfo method = o.GetType().GetMethod("getStartSeq", ALL, null, Type.EmptyTypes, null);
			return method == null ? 0 : (int)method.Invoke(o, null);
		}

		/// <summary>
		/// Creates the class of that full name with these constructor arguments; null when there is
		/// no such class or it can't be created.
		/// </summary>
		public static object getInstance(string sClassName, object[] args)
		{
			Type type = Type.GetType(sClassName);
			if (type == null)
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					type = assembly.GetType(sClassName);
					if (type != null)
					{
						break;
					}
				}
			}
			return type == null ? null : getInstanceByType(type, args);
		}

		/// <summary>
		/// Creates the class with these constructor arguments; null when it can't be created.
		/// </summary>
		public static object getInstanceByType(Type type, object[] args)
		{
			try
			{
				return Activator.CreateInstance(type, ALL, null, args, null);
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The value of the property or field of that name, public or not; null when there is none.
		/// </summary>
		public static object getAttribute(object o, string sName)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(sName, ALL | BindingFlags.DeclaredOnly);
				if (property != null && property.CanRead)
				{
					return property.GetValue(o, null);
				}
				FieldInfo field = type.GetField(sName, ALL | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					return field.GetValue(o);
				}
			}
			return null;
		}

		/// <summary>
		/// Sets the property or field of that name, public or not, converting the value to its type;
		/// a name the object doesn't have is skipped.
		/// </summary>
		public static void setAttribute(object o, string sName, object value)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(sName, ALL | BindingFlags.DeclaredOnly);
				if (property != null && property.CanWrite)
				{
					property.SetValue(o, convert(value, property.PropertyType), null);
					return;
				}
				FieldInfo field = type.GetField(sName, ALL | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(o, convert(value, field.FieldType));
					return;
				}
			}
		}

		private static object convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value) || !(value is IConvertible))
			{
				return value;
			}
			return Convert.ChangeType(value, type);
		}

		/// <summary>
		/// Fills each placeholder %-name-% of the template, for every name given, with that
		/// member of the bean.
		/// </summary>
		public static string replacePageStr(object bean, string strStyle, string[] sMethod)
		{
			foreach (string name in sMethod)
			{
				strStyle = strStyle.Replace("%-" + name + "-%", getAttribute(bean, name) + string.Empty);
			}
			return strStyle;
		}
	}
}
