// Stand-in for Java.Lang (Android host): written from this repository's callers; not the real API.
using System;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    /// <summary>Base of Java-backed objects; also boxes C# values (tags) so their text comes back from ToString.</summary>
    public class Object : IJavaObject, IDisposable
    {
        private readonly object _value;

        public Object()
        {
        }

        private Object(object value)
        {
            _value = value;
        }

        public Class Class => Class.FromType(GetType());

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString() => _value != null ? _value.ToString() : base.ToString();

        public override bool Equals(object obj) => _value != null && obj is Object o ? Equals(_value, o._value) : base.Equals(obj);

        public override int GetHashCode() => _value?.GetHashCode() ?? base.GetHashCode();

        public static implicit operator Object(int value) => new Object(value);
        public static implicit operator Object(string value) => value == null ? null : new Object(value);
        public static explicit operator string(Object value) => value?.ToString();
    }

    public interface ICharSequence
    {
    }

    public class Throwable : System.Exception, IJavaObject
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }

    }

    public class Exception : Throwable
    {
        public Exception()
        {
        }

        public Exception(string message) : base(message)
        {
        }

    }

    /// <summary>A Java class seen through the C# type that stands in for it.</summary>
    public class Class : Object
    {
        private Class(Type type)
        {
            Type = type;
        }

        private Type Type { get; }

        public static Class FromType(Type type) => new Class(type);

        public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
        {
            // Unlike Java, this matches any public method, inherited ones included, by
            // case-insensitive name and argument count alone, ignoring parameter types.
            var method = Type.GetMethods().FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == parameterTypes.Length);
            return method == null ? throw new Exception("NoSuchMethodException: " + name) : new Reflect.Method(method);
        }

        public Reflect.Field GetDeclaredField(string name)
        {
            // Unlike Java's exact lookup, underscores are stripped and public fields or properties
            // match case-insensitively, so "MY_FIELD" finds a property named MyField.
            var plain = name.Replace("_", "");
            var member = Type.GetMembers(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .FirstOrDefault(m => (m is FieldInfo || m is PropertyInfo) && string.Equals(m.Name, plain, StringComparison.OrdinalIgnoreCase));
            return member == null ? throw new Exception("NoSuchFieldException: " + name) : new Reflect.Field(member);
        }
    }

    public sealed class Boolean : Object
    {
        public Boolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; }

        public static Class Type => Class.FromType(typeof(bool));
    }

    public sealed class Integer : Object
    {
        public Integer(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static Class Type => Class.FromType(typeof(int));
    }

    /// <summary>The memory figures of this process.</summary>
    public class Runtime : Object
    {
        private static readonly Runtime Current = new Runtime();

        public static Runtime GetRuntime() => Current;

        public long TotalMemory() => GC.GetTotalMemory(false);

        public long MaxMemory() => GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
    }
}

namespace Java.Lang.Reflect
{
    public class Method : Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        public Object Invoke(Object obj, params Object[] args)
        {
            var values = args.Select((a, i) => a is Boolean b ? b.Value : a is Integer n ? n.Value : (object)a).ToArray();
            // A result that is not a Java.Lang.Object, such as a bool or int, comes back as null,
            // unlike Java, which boxes primitive results.
            return _method.Invoke(obj, values) as Object;
        }
    }

    public class Field : Object
    {
        private readonly MemberInfo _member;

        internal Field(MemberInfo member)
        {
            _member = member;
        }

        public int GetInt(Object obj) => Convert.ToInt32(_member is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)_member).GetValue(obj));
    }
}
