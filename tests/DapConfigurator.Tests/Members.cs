using System;
using System.Linq;
using System.Reflection;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// Reaches dapconf's own members (private fields, handlers, properties) by name, as the tests that
    /// run inside the program (through StartupRunner's call mode) click and read its forms.
    /// </summary>
    internal static class Members
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Gets a field or property (static or not) of an object, or of a type given as target.</summary>
        internal static object Get(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                PropertyInfo property = type.GetProperty(name, Any);
                if (field != null || property != null)
                {
                    object o = target is Type ? null : target;
                    return (field != null) ? field.GetValue(o) : property.GetValue(o);
                }
            }
            throw new MissingMemberException(name);
        }

        /// <summary>Sets a property.</summary>
        internal static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name, Any).SetValue(target, value);
        }

        /// <summary>Calls a method by name, matching the arguments' types, else their number.</summary>
        internal static object Invoke(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, Any, null, args.Select(a => a.GetType()).ToArray(), null)
                    ?? type.GetMethods(Any).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        /// <summary>A control of a form, by its field name.</summary>
        internal static T Control<T>(object form, string name)
        {
            return (T)Get(form, name);
        }
    }
}
