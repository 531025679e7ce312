using System;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// Reaches a screen's controls and handlers as its own code does: F gets a field (a control),
    /// Call runs a method (an event handler, given (sender, EventArgs) when no arguments are passed),
    /// looking in the screen's base classes too and throwing what the method throws.
    /// </summary>
    internal static class Screen
    {
        private static MemberInfo Member(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    ?? t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            throw new MissingMemberException(name);
        }

        public static T F<T>(object o, string name) { return (T)((FieldInfo)Member(o.GetType(), name)).GetValue(o); }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = (MethodInfo)Member(o.GetType(), name);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { o, EventArgs.Empty };
            try { return m.Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }
    }
}
