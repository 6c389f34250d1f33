// Stand-in for the JVM behind jni4net (no JVM is started). It registers proxy types (their __Init native
// table and InitJNI), holds "Java" objects behind handles, lets a caller play Java code: create objects,
// call their native methods by Java name and signature, define Java classes whose methods are CLR delegates
// (listeners that CLR code calls back through JNIEnv.CallVoidMethod), and read Java values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using net.sf.jni4net.attributes;
using net.sf.jni4net.utils;

namespace net.sf.jni4net.jni
{
    /// <summary>The body of a method of a Java class defined by the caller: this object and the call's arguments.</summary>
    public delegate object JavaMethod(JniHandle self, object[] args);

    public sealed class JavaVM
    {
        private static readonly Lazy<JavaVM> DefaultVm = new Lazy<JavaVM>(() => new JavaVM());
        private readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass>();
        private readonly Dictionary<Type, JavaClass> classesByClrType = new Dictionary<Type, JavaClass>();
        private readonly ConditionalWeakTable<object, JavaObject> boundObjects = new ConditionalWeakTable<object, JavaObject>();
        private readonly object sync = new object();

        private JavaVM()
        {
            Env = new JNIEnv(this);
            Builtin("java.lang.Object", typeof(java.lang.Object), env => new java.lang.Object(env));
            Builtin("java.lang.Class", typeof(java.lang.Class), env => new java.lang.Class(env));
            Builtin("java.lang.String", typeof(java.lang.String), env => new java.lang.String(env));
            Builtin("java.lang.Exception", typeof(java.lang.Exception), env => new java.lang.Exception());
            Builtin("java.util.Map", typeof(java.util.__Map), env => new java.util.__Map(env));
            GetClass("java.util.HashMap").Interfaces.Add(GetClass("java.util.Map"));
        }

        /// <summary>The process's one JVM (jni4net runs one per process).</summary>
        public static JavaVM Default { get { return DefaultVm.Value; } }

        public JNIEnv Env { get; }

        private void Builtin(string name, Type proxyType, Func<JNIEnv, IJvmProxy> create)
        {
            var cls = GetClass(name);
            cls.ProxyType = proxyType;
            cls.CreateProxy = create;
        }

        internal JavaClass GetClass(string name)
        {
            lock (sync)
            {
                if (!classes.TryGetValue(name, out var cls))
                {
                    classes[name] = cls = new JavaClass(name);
                    var handle = new java.lang.Class(Env);
                    ((IJvmProxy)handle).Init(Env, new JniHandle(new JavaObject(name == "java.lang.Class" ? cls : GetClass("java.lang.Class"), cls, false)));
                    cls.Handle = handle;
                }
                return cls;
            }
        }

        internal static JavaClass ClassOf(java.lang.Class clazz)
        {
            return (JavaClass)clazz.JvmHandle.Target.Value;
        }

        /// <summary>The class registered or defined under the Java name, or null.</summary>
        public java.lang.Class FindClass(string javaName)
        {
            lock (sync) return classes.TryGetValue(javaName, out var cls) ? cls.Handle : null;
        }

        /// <summary>
        /// Registers every jni4net proxy type of the assembly: CLR types for Java (JavaProxy), and CLR proxies of
        /// Java classes (JavaClass), whose static __Init gets the Java class of their full name.
        /// </summary>
        public void RegisterAssembly(Assembly assembly)
        {
            foreach (var type in assembly.GetTypes().Where(t => t.IsDefined(typeof(JavaProxyAttribute), false)))
            {
                RegisterType(type);
            }

            foreach (var type in assembly.GetTypes().Where(t => t.IsDefined(typeof(JavaClassAttribute), false)))
            {
                InvokeStatic(type, "__Init", Env, GetClass(type.FullName).Handle);
            }
        }

        /// <summary>
        /// Registers a proxy type under the Java name of the type it stands for: its __Init list becomes the class's
        /// native method table, then InitJNI gets the class. Registering the same proxy again changes nothing.
        /// </summary>
        public java.lang.Class RegisterType(Type proxyType)
        {
            var proxy = proxyType.GetCustomAttribute<JavaProxyAttribute>() ?? throw new ArgumentException(proxyType + " is no jni4net proxy.");
            lock (sync)
            {
                var cls = GetClass(JavaName(proxy));
                if (cls.ProxyType == proxyType) return cls.Handle;
                cls.ProxyType = proxyType;
                var helperType = proxyType.GetNestedTypes(BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(t => typeof(IConstructionHelper).IsAssignableFrom(t));
                if (helperType != null) cls.CreateProxy = ((IConstructionHelper)Activator.CreateInstance(helperType, true)).CreateProxy;
                classesByClrType[proxy.ClrType] = cls;
                var table = (IEnumerable<JNINativeMethod>)InvokeStatic(proxyType, "__Init", Env, cls.Handle);
                foreach (var native in table) cls.Natives[native.Name + native.Signature] = native.Method;
                InvokeStatic(proxyType, "InitJNI", Env, cls.Handle);
                return cls.Handle;
            }
        }

        private static string JavaName(JavaProxyAttribute proxy)
        {
            var named = proxy.StaticType.GetCustomAttribute<JavaInterfaceAttribute>() ?? proxy.ClrType.GetCustomAttribute<JavaInterfaceAttribute>();
            return named != null ? named.JavaName : proxy.ClrType.Namespace.ToLowerInvariant() + "." + proxy.ClrType.Name;
        }

        private static object InvokeStatic(Type type, string name, params object[] args)
        {
            var method = type.GetMethod(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method?.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Defines a Java class whose methods (keyed by name and signature, e.g. "run()V") are CLR delegates.</summary>
        public java.lang.Class DefineClass(string javaName, IDictionary<string, JavaMethod> methods, params string[] interfaces)
        {
            lock (sync)
            {
                var cls = GetClass(javaName);
                foreach (var method in methods) cls.Methods[method.Key] = method.Value;
                cls.Interfaces.AddRange(interfaces.Select(GetClass));
                return cls.Handle;
            }
        }

        internal bool Declares(JavaClass cls, string key)
        {
            return cls.Natives.ContainsKey(key) || cls.Methods.ContainsKey(key) || cls.Interfaces.Any(i => Declares(i, key));
        }

        /// <summary>Java's "new": makes an object of the class and runs its native constructor (__ctor...) with args.</summary>
        public JniHandle NewObject(string javaName, params object[] args)
        {
            var cls = GetClass(javaName);
            var obj = new JniLocalHandle(new JavaObject(cls, null, false));
            var ctor = cls.Natives.Where(n => n.Key.StartsWith("__ctor", StringComparison.Ordinal) && n.Value.GetParameters().Length == args.Length + 3).Select(n => n.Value).FirstOrDefault();
            if (ctor != null) InvokeNative(ctor, cls.Handle.JvmHandle.Target, new object[] { obj }.Concat(args).ToArray());
            return obj;
        }

        /// <summary>
        /// Java's call of an instance method: a native method runs its CLR entry point, a Java method its delegate.
        /// An exception that the callee leaves pending (or throws in Java) is thrown to the caller as JavaThrowable.
        /// </summary>
        public object Call(JniHandle target, string name, string signature, params object[] args)
        {
            if (target == null) throw new JavaThrowable("java.lang.NullPointerException", new NullReferenceException());
            var key = name + signature;
            if (target.Target.Class.Natives.TryGetValue(key, out var native)) return InvokeNative(native, target.Target, args);
            if (target.Target.Class.Methods.TryGetValue(key, out var method))
            {
                try
                {
                    return method(target, args);
                }
                catch (Exception e)
                {
                    throw new JavaThrowable("java.lang.RuntimeException", e);
                }
            }
            throw new MissingMethodException(target.Target.Class.Name, key);
        }

        /// <summary>Java's call of a static native method of a class.</summary>
        public object CallStatic(string javaName, string name, string signature, params object[] args)
        {
            var cls = GetClass(javaName);
            if (!cls.Natives.TryGetValue(name + signature, out var native)) throw new MissingMethodException(javaName, name + signature);
            return InvokeNative(native, cls.Handle.JvmHandle.Target, args);
        }

        private object InvokeNative(MethodInfo native, JavaObject self, object[] args)
        {
            var parameters = native.GetParameters();
            if (parameters.Length != args.Length + 2) throw new ArgumentException(native.Name + " takes " + (parameters.Length - 2) + " arguments.");
            var values = new object[parameters.Length];
            values[0] = Env.Pointer;
            values[1] = new JniLocalHandle(self);
            for (var i = 0; i < args.Length; i++) values[i + 2] = ToParameter(args[i], parameters[i + 2].ParameterType);
            object result;
            try
            {
                result = native.Invoke(null, values);
            }
            catch (TargetInvocationException e)
            {
                throw new InvalidOperationException("A CLR exception escaped the native method " + native.DeclaringType + "." + native.Name + "; a JVM aborts here.", e.InnerException);
            }
            var pending = Env.TakePending();
            if (pending != null) throw new JavaThrowable(pending.Class.Name, pending.Value as Exception);
            return result;
        }

        private object ToParameter(object arg, Type type)
        {
            if (typeof(JniHandle).IsAssignableFrom(type)) return arg == null ? null : new JniLocalHandle(NewValue(arg).Target);
            if (type == typeof(IntPtr)) return new IntPtr(Convert.ToInt64(arg, CultureInfo.InvariantCulture));
            return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A Java value made from a CLR one: a string becomes java.lang.String, a boxed primitive its Java box, an
        /// int[] a Java array, a string-keyed dictionary a java.util.HashMap, any other object a Java proxy of it.
        /// </summary>
        public JniLocalHandle NewValue(object value)
        {
            switch (value)
            {
                case null: return null;
                case JniLocalHandle local: return local;
                case JniHandle handle: return new JniLocalHandle(handle.Target);
                case string _: return New("java.lang.String", value);
                case int _: return New("java.lang.Integer", value);
                case long _: return New("java.lang.Long", value);
                case bool _: return New("java.lang.Boolean", value);
                case double _: return New("java.lang.Double", value);
                case int[] _: return New("[I", value);
                case IDictionary<string, object> map:
                    return New("java.util.HashMap", map.ToDictionary(e => KeyOf(NewValue(e.Key).Target), e => NewValue(e.Value)?.Target));
                default: return ToJava(value);
            }
        }

        private JniLocalHandle New(string javaName, object value)
        {
            return new JniLocalHandle(new JavaObject(GetClass(javaName), value, false));
        }

        /// <summary>What a Java value holds: the string, boxed primitive or array, or the CLR object a proxy stands for.</summary>
        public object ValueOf(JniHandle value)
        {
            return value?.Target.Value;
        }

        /// <summary>Java's equality for map keys: strings and boxes by value, other objects by identity.</summary>
        internal static object KeyOf(JavaObject obj)
        {
            return !obj.ClrBound && (obj.Value is string || obj.Value is ValueType) ? obj.Value : obj;
        }

        internal static string ToJavaString(JavaObject obj)
        {
            if (obj == null) return "null";
            if (obj.Value is IFormattable || obj.Value is string || obj.ClrBound) return Convert.ToString(obj.Value, CultureInfo.InvariantCulture);
            return obj.Class.Name + "@" + obj.GetHashCode().ToString("x", CultureInfo.InvariantCulture);
        }

        internal JavaObject Wrap(object real, string javaName)
        {
            lock (sync)
            {
                if (boundObjects.TryGetValue(real, out var obj)) return obj;
                obj = new JavaObject(GetClass(javaName), real, true);
                boundObjects.Add(real, obj);
                return obj;
            }
        }

        internal void Bind(JavaObject obj, object real)
        {
            lock (sync)
            {
                obj.Value = real;
                obj.ClrBound = true;
                boundObjects.Remove(real);
                boundObjects.Add(real, obj);
            }
        }

        internal JniLocalHandle ToJava(object value)
        {
            if (value == null) return null;
            if (value is IJvmProxy proxy && proxy.JvmHandle != null) return new JniLocalHandle(proxy.JvmHandle.Target);
            if (value is string) return NewValue(value);
            JavaClass cls;
            lock (sync) classesByClrType.TryGetValue(value.GetType(), out cls);
            return new JniLocalHandle(Wrap(value, cls?.Name ?? (value is Enum ? "system.Enum" : "system.Object")));
        }

        internal TRes ToClr<TRes>(JniLocalHandle value)
        {
            if (value == null) return default(TRes);
            var obj = value.Target;
            if (obj.ClrBound && obj.Value is TRes real) return real;
            if (!(obj.Proxy is TRes))
            {
                var create = FindProxy(obj.Class, typeof(TRes)) ?? (env => new java.lang.Object(env));
                var made = create(Env);
                made.Init(Env, value);
                obj.Proxy = made;
            }
            return (TRes)obj.Proxy;
        }

        private static Func<JNIEnv, IJvmProxy> FindProxy(JavaClass cls, Type wanted)
        {
            if (cls.CreateProxy != null && wanted.IsAssignableFrom(cls.ProxyType)) return cls.CreateProxy;
            return cls.Interfaces.Select(i => FindProxy(i, wanted)).FirstOrDefault(p => p != null);
        }
    }
}
