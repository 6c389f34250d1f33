using net.sf.jni4net.attributes;
using net.sf.jni4net.jni;

namespace org.mule.api
{
    /// <summary>The Java interface org.mule.api.MuleMessage seen from .NET; no member is called from here.</summary>
    [JavaInterface("org.mule.api.MuleMessage")]
    public interface MuleMessage
    {
    }

    /// <summary>Proxy of a Java MuleMessage. Its class handle is set when the bridge registers the type.</summary>
    [JavaProxy(typeof(global::org.mule.api.MuleMessage), typeof(global::org.mule.api.MuleMessage_))]
    internal sealed class __MuleMessage : java.lang.Object, global::org.mule.api.MuleMessage
    {
        internal static global::java.lang.Class staticClass;

        private __MuleMessage(JNIEnv @__env) : base(@__env) { }

        private static void InitJNI(JNIEnv @__env, java.lang.Class @__class)
        {
            staticClass = @__class;
        }

        private static global::System.Collections.Generic.List<JNINativeMethod> __Init(JNIEnv @__env, java.lang.Class @__class)
        {
            return new global::System.Collections.Generic.List<JNINativeMethod>();
        }

        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            public IJvmProxy CreateProxy(JNIEnv @__env)
            {
                return new __MuleMessage(@__env);
            }
        }
    }
}
