/*
 * Exposes the Java class object for the org.mule.api.MuleMessage interface to .NET code under
 * jni4net's interface and type attributes.
 */
namespace org.mule.api
{
    /// <summary>
    /// <para>MuleMessage_ is a wrapper for the interface org.mule.api.MuleMessage.</para>
    /// </summary>
    [global::net.sf.jni4net.attributes.JavaInterfaceAttribute("org.mule.api.MuleMessage")]
    [global::net.sf.jni4net.attributes.JavaTypeAttribute(false)]
    public class MuleMessage_
    {
        [global::net.sf.jni4net.attributes.JavaClassAttribute]
        public static global::java.lang.Class _class
        {
            get
            {
                // Reads __MuleMessage.staticClass on every access without caching it, so callers
                // get whatever that field currently holds.
                return global::org.mule.api.__MuleMessage.staticClass;
            }
        }
    }
}
