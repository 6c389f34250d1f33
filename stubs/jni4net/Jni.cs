// Stand-in for jni4net's JNI layer (JNIEnv, native method table, method ids, call values, local frames).
// There is no JVM behind it: JNIEnv works on the objects that the stand-in JavaVM holds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace net.sf.jni4net.jni
{
    /// <summary>A CLR object that stands for a Java object.</summary>
    public interface IJvmProxy
    {
        utils.JniHandle JvmHandle { get; }
        void Init(JNIEnv env, utils.JniHandle obj);
    }

    /// <summary>One entry of a class's native method table: Java name and signature, and the CLR static method behind it.</summary>
    public struct JNINativeMethod
    {
        public string Name;
        public string Signature;
        public MethodInfo Method;

        /// <summary>Resolves the static method named clrName on type; fails when the type has none.</summary>
        public static JNINativeMethod Create(Type type, string javaName, string clrName, string signature)
        {
            var method = type.GetMethod(clrName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) throw new MissingMethodException(type.FullName, clrName);
            return new JNINativeMethod { Name = javaName, Signature = signature, Method = method };
        }
    }

    /// <summary>Identifies a Java method by name and signature; calls resolve it on the object's own class.</summary>
    public sealed class MethodId
    {
        internal MethodId(string name, string signature) { Name = name; Signature = signature; }
        public string Name { get; }
        public string Signature { get; }
    }

    /// <summary>One argument of a call into Java.</summary>
    public struct Value
    {
        internal object Boxed;
    }

    /// <summary>
    /// A local reference frame. Java objects here are CLR objects that the garbage collector frees, so the frame
    /// only keeps the nesting that JNI requires (each frame popped once, in order).
    /// </summary>
    public sealed class LocalFrame : IDisposable
    {
        private readonly JNIEnv env;
        private readonly int depth;

        public LocalFrame(JNIEnv env, int capacity)
        {
            if (capacity < 0) throw new ArgumentOutOfRangeException(nameof(capacity));
            this.env = env;
            depth = ++env.FrameDepth;
        }

        public void Dispose()
        {
            if (env.FrameDepth != depth) throw new InvalidOperationException("Local frames popped out of order.");
            env.FrameDepth--;
        }
    }

    /// <summary>
    /// The Java side's view of an exception that a native method left pending: the Java class of the thrown
    /// object and, as InnerException, the CLR exception it carries.
    /// </summary>
    public sealed class JavaThrowable : Exception
    {
        public JavaThrowable(string className, Exception inner) : base(className + ": " + inner?.Message, inner) { ClassName = className; }
        public string ClassName { get; }
    }

    /// <summary>The JNI environment of the stand-in JVM. Natives get it as a pointer and Wrap it back.</summary>
    public sealed class JNIEnv
    {
        private JavaObject pending;
        internal int FrameDepth;

        internal JNIEnv(JavaVM vm)
        {
            VM = vm;
            Pointer = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        }

        public JavaVM VM { get; }
        public IntPtr Pointer { get; }

        public static JNIEnv Wrap(IntPtr envp)
        {
            return (JNIEnv)GCHandle.FromIntPtr(envp).Target;
        }

        /// <summary>Makes the exception pending for the Java caller: a Java exception as it is, a CLR one wrapped as system.Exception.</summary>
        public void ThrowExisting(Exception e)
        {
            var proxy = e as IJvmProxy;
            pending = proxy?.JvmHandle != null ? proxy.JvmHandle.Target : VM.Wrap(e, e is java.lang.Exception ? "java.lang.Exception" : "system.Exception");
        }

        internal JavaObject TakePending()
        {
            var e = pending;
            pending = null;
            return e;
        }

        public MethodId GetMethodID(java.lang.Class clazz, string name, string signature)
        {
            if (!VM.Declares(JavaVM.ClassOf(clazz), name + signature)) throw new MissingMethodException(clazz.getName(), name + signature);
            return new MethodId(name, signature);
        }

        /// <summary>Calls the method on the Java object behind obj; an exception thrown in Java comes out as java.lang.Exception.</summary>
        public void CallVoidMethod(IJvmProxy obj, MethodId method, params Value[] args)
        {
            try
            {
                VM.Call(obj.JvmHandle, method.Name, method.Signature, args.Select(a => a.Boxed).ToArray());
            }
            catch (JavaThrowable e)
            {
                throw e.InnerException as java.lang.Exception ?? new java.lang.Exception(e.Message, e.InnerException);
            }
        }
    }

    /// <summary>A Java class held by the stand-in JVM.</summary>
    internal sealed class JavaClass
    {
        internal JavaClass(string name) { Name = name; }
        internal readonly string Name;
        internal readonly List<JavaClass> Interfaces = new List<JavaClass>();
        internal readonly Dictionary<string, MethodInfo> Natives = new Dictionary<string, MethodInfo>();
        internal readonly Dictionary<string, JavaMethod> Methods = new Dictionary<string, JavaMethod>();
        internal Type ProxyType;
        internal Func<JNIEnv, IJvmProxy> CreateProxy;
        internal java.lang.Class Handle;
    }

    /// <summary>
    /// A Java object held by the stand-in JVM. Value is what the Java object holds: a string, a boxed primitive,
    /// an array, a map's entries, or (ClrBound) the CLR object it is a proxy of.
    /// </summary>
    internal sealed class JavaObject
    {
        internal JavaObject(JavaClass cls, object value, bool clrBound) { Class = cls; Value = value; ClrBound = clrBound; }
        internal readonly JavaClass Class;
        internal object Value;
        internal bool ClrBound;
        internal IJvmProxy Proxy;
    }
}
