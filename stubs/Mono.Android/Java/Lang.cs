// Stand-in for Java.Lang, Java.Interop and Android.Runtime of Mono.Android: the Java object base, strings, runnables, throwables.
using System;

namespace Android.Runtime
{
    public interface IJavaObject
    {
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Java.Lang
{
    using Android.Runtime;

    public class Object : IJavaObject
    {
        public static implicit operator Object(int value) => new Boxed(value);

        public static implicit operator Object(string value) => value == null ? null : new String(value);

        sealed class Boxed : Object
        {
            readonly object _value;

            public Boxed(object value)
            {
                _value = value;
            }

            public override string ToString() => _value.ToString();
        }
    }

    public interface ICharSequence : IJavaObject
    {
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string _value;

        public String(string value)
        {
            _value = value ?? string.Empty;
        }

        public override string ToString() => _value;
    }

    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    public class Runnable : Object, IRunnable
    {
        readonly Action _action;

        public Runnable(Action action)
        {
            _action = action;
        }

        public void Run() => _action();
    }

    public class Throwable : System.Exception
    {
        public Throwable()
        {
        }

        public Throwable(string message) : base(message)
        {
        }
    }
}

namespace Java.Interop
{
    using Android.Runtime;

    public static class JavaObjectExtensions
    {
        /// <summary>
        /// A plain C# cast throws InvalidCastException when the object does not implement TResult,
        /// whereas Java.Interop's JavaCast checks the type on the Java side and can wrap the object
        /// in a new peer.
        /// </summary>
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject => (TResult)instance;
    }
}
