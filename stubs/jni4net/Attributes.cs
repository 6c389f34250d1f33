// Stand-in for jni4net's proxy attributes: they mark the generated proxy types and name the Java type
// that a CLR type stands for. The stand-in JVM (JavaVM) reads JavaProxy and JavaInterface when it registers a proxy.
using System;

namespace net.sf.jni4net.attributes
{
    /// <summary>Marks a proxy: the CLR type it bridges and the static holder of its Java class handle.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaProxyAttribute : Attribute
    {
        public JavaProxyAttribute(Type clrType, Type staticType) { ClrType = clrType; StaticType = staticType; }
        public Type ClrType { get; }
        public Type StaticType { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ClrWrapperAttribute : Attribute
    {
        public ClrWrapperAttribute(Type clrType, Type staticType) { ClrType = clrType; StaticType = staticType; }
        public Type ClrType { get; }
        public Type StaticType { get; }
    }

    /// <summary>Names the Java interface a CLR type stands for.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class JavaInterfaceAttribute : Attribute
    {
        public JavaInterfaceAttribute(string javaName) { JavaName = javaName; }
        public string JavaName { get; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class JavaTypeAttribute : Attribute
    {
        public JavaTypeAttribute(bool isClass) { IsClass = isClass; }
        public bool IsClass { get; }
    }

    /// <summary>Marks the member that gives the Java class handle.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
    }
}

namespace net.sf.jni4net.inj
{
    /// <summary>The Java-side interface of a Java object that stands for a CLR object (named in constructor signatures).</summary>
    public interface IClrProxy
    {
    }
}
