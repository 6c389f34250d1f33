// Stand-in for jni4net's conversion layer: handles to Java objects and the CLR<->Java conversions that the
// generated proxies call. The Java objects are the stand-in JavaVM's.
using System;
using net.sf.jni4net.jni;

namespace net.sf.jni4net.utils
{
    /// <summary>A reference to a Java object; null is Java's null.</summary>
    public class JniHandle
    {
        internal JniHandle(JavaObject target) { Target = target; }
        internal readonly JavaObject Target;
    }

    /// <summary>A reference handed to or returned by a native method.</summary>
    public sealed class JniLocalHandle : JniHandle
    {
        internal JniLocalHandle(JavaObject target) : base(target) { }
    }

    /// <summary>Makes the CLR proxy for a Java object of the proxy's class.</summary>
    public interface IConstructionHelper
    {
        IJvmProxy CreateProxy(JNIEnv env);
    }

    public static class Convertor
    {
        /// <summary>The CLR object that the Java proxy obj stands for.</summary>
        public static TRes StrongJp2C<TRes>(JNIEnv env, JniLocalHandle obj)
        {
            if (obj == null) return default(TRes);
            if (obj.Target.ClrBound && obj.Target.Value is TRes real) return real;
            throw new InvalidCastException("The Java " + obj.Target.Class.Name + " object is no proxy of a CLR " + typeof(TRes).FullName + ".");
        }

        /// <summary>The Java proxy of a CLR object.</summary>
        public static JniLocalHandle StrongC2Jp<TBoth>(JNIEnv env, TBoth obj)
        {
            return env.VM.ToJava(obj);
        }

        public static JniLocalHandle StrongC2JString(JNIEnv env, string value)
        {
            return value == null ? null : env.VM.NewValue(value);
        }

        public static string StrongJ2CString(JNIEnv env, JniLocalHandle value)
        {
            if (value == null) return null;
            if (value.Target.ClrBound || !(value.Target.Value is string text)) throw new InvalidCastException("The Java " + value.Target.Class.Name + " object is no string.");
            return text;
        }

        /// <summary>Any CLR value for Java: a Java object's own handle, a Java string, or a Java proxy of the CLR object.</summary>
        public static JniLocalHandle FullC2J<TBoth>(JNIEnv env, TBoth obj)
        {
            return env.VM.ToJava(obj);
        }

        /// <summary>Any Java value for the CLR: the CLR object a proxy stands for, or a CLR proxy of the Java object.</summary>
        public static TRes FullJ2C<TRes>(JNIEnv env, JniLocalHandle obj)
        {
            return env.VM.ToClr<TRes>(obj);
        }

        /// <summary>Binds a CLR object to the Java object made for it, so that later calls on that object reach it.</summary>
        public static void InitProxy(JNIEnv env, JniLocalHandle obj, object real)
        {
            env.VM.Bind(obj.Target, real);
        }

        public static Value ParPrimC2J(int value) { return new Value { Boxed = value }; }

        public static Value ParPrimC2J(bool value) { return new Value { Boxed = value }; }

        public static Value ParPrimC2J(long value) { return new Value { Boxed = value }; }

        /// <summary>A new Java int[] with the array's values.</summary>
        public static JniLocalHandle ArrayPrimC2J(JNIEnv env, int[] array)
        {
            return array == null ? null : env.VM.NewValue(array.Clone());
        }
    }
}
