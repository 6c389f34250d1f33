// Stand-in for the CLR proxies of Java's own classes that jni4net provides (java.lang.Object, Class, String,
// Exception, java.util.Map). They act on the Java objects of the stand-in JavaVM.
using System.Collections.Generic;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace java.lang
{
    /// <summary>CLR proxy of a Java object.</summary>
    public class Object : IJvmProxy
    {
        protected internal Object(JNIEnv env) { Env = env; }

        public JNIEnv Env { get; private set; }
        public JniHandle JvmHandle { get; private set; }

        void IJvmProxy.Init(JNIEnv env, JniHandle obj)
        {
            Env = env;
            JvmHandle = obj;
        }

        /// <summary>Java's toString of the object.</summary>
        public override string ToString()
        {
            return JavaVM.ToJavaString(JvmHandle?.Target);
        }
    }

    public class Class : Object
    {
        protected internal Class(JNIEnv env) : base(env) { }

        public string getName()
        {
            return JavaVM.ClassOf(this).Name;
        }
    }

    public class String : Object
    {
        protected internal String(JNIEnv env) : base(env) { }

        public static implicit operator String(string value)
        {
            return value == null ? null : JavaVM.Default.ToClr<String>(JavaVM.Default.NewValue(value));
        }

        public static implicit operator string(String value)
        {
            return value?.ToString();
        }
    }

    /// <summary>A Java exception seen from the CLR.</summary>
    public class Exception : System.Exception, IJvmProxy
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, System.Exception inner) : base(message, inner) { }

        public JniHandle JvmHandle { get; private set; }

        void IJvmProxy.Init(JNIEnv env, JniHandle obj)
        {
            JvmHandle = obj;
        }
    }
}

namespace java.util
{
    /// <summary>A Java map seen from the CLR.</summary>
    public interface Map
    {
        int size();
        bool containsKey(java.lang.Object key);
        java.lang.Object get(java.lang.Object key);
        java.lang.Object put(java.lang.Object key, java.lang.Object value);
    }

    /// <summary>CLR proxy of a Java map; it plays the Java HashMap code on the entries the Java object holds.</summary>
    internal sealed class __Map : java.lang.Object, Map
    {
        internal __Map(JNIEnv env) : base(env) { }

        private Dictionary<object, JavaObject> Entries
        {
            get { return (Dictionary<object, JavaObject>)JvmHandle.Target.Value; }
        }

        public int size()
        {
            return Entries.Count;
        }

        public bool containsKey(java.lang.Object key)
        {
            return key != null && Entries.ContainsKey(JavaVM.KeyOf(key.JvmHandle.Target));
        }

        public java.lang.Object get(java.lang.Object key)
        {
            return key != null && Entries.TryGetValue(JavaVM.KeyOf(key.JvmHandle.Target), out var value) && value != null ? Env.VM.ToClr<java.lang.Object>(new JniLocalHandle(value)) : null;
        }

        public java.lang.Object put(java.lang.Object key, java.lang.Object value)
        {
            var old = get(key);
            Entries[JavaVM.KeyOf(key.JvmHandle.Target)] = value?.JvmHandle.Target;
            return old;
        }
    }
}
