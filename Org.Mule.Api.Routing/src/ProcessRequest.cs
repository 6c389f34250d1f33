/*
 * Exposes the CLR type ProcessRequest to Java through jni4net. Its properties become native getter
 * and setter methods on the Java class of the same name, and it also gets a native constructor.
 * When the bridge loads the class, InitJNI stores the Java class object and __Init returns the
 * table that binds each Java method name and JNI signature to a static method here. Each static
 * method wraps the raw JNIEnv pointer, resolves the Java object to the CLR ProcessRequest behind
 * it, and reads or writes one property, converting the value across the boundary. CLR exceptions
 * are handed to the env rather than left to escape into native code.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
namespace Org.Mule.Api.Routing
{
	/// <summary>
	/// Companion type that gives CLR code the Java class object for ProcessRequest. It reads
	/// __ProcessRequest.staticClass, so it yields null until InitJNI has run.
	/// </summary>
	public class ProcessRequest_
	{
		public static java.lang.Class _class { get { return __ProcessRequest.staticClass; } }
	}
	/// <summary>
	/// These attributes tie the internal proxy to the CLR ProcessRequest and to its ProcessRequest_
	/// companion.
	/// </summary>
	[JavaProxy(typeof(global::Org.Mule.Api.Routing.ProcessRequest), typeof(global::Org.Mule.Api.Routing.ProcessRequest_))]
	[ClrWrapper(typeof(global::Org.Mule.Api.Routing.ProcessRequest), typeof(global::Org.Mule.Api.Routing.ProcessRequest_))]
	internal sealed class __ProcessRequest : java.lang.Object
	{
		/// <summary>
		/// Java class handle, assigned only by InitJNI and shared with ProcessRequest_._class.
		/// </summary>
		internal static global::java.lang.Class staticClass;
		
		/// <summary>
		/// Private, so in this file it is reached only through ContructionHelper.CreateProxy.
		/// </summary>
		private __ProcessRequest(global::net.sf.jni4net.jni.JNIEnv @__env) : base(@__env) {}
		/// <summary>
		/// Stores the Java class handed over by the bridge; no other setup happens here.
		/// </summary>
		static void InitJNI(net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
		{
			staticClass = @__class;
		}
		
		/// <summary>
		/// Builds the native-method table. Each entry gives the Java method name, the name of a
		/// static method on __type, and a JNI descriptor. For example "()Z" means no arguments and
		/// a boolean result, matched by Log6 returning bool; "(Ljava/util/Map;)V" means one Map
		/// handle in and void out, matched by MethodArguments13. Because entries refer to methods
		/// by string, renaming or re-signing a static method below means changing its entry here
		/// too.
		/// </summary>
		static System.Collections.Generic.List<JNINativeMethod> __Init(net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
		{
			global::System.Type __type = typeof(global::Org.Mule.Api.Routing.__ProcessRequest);
			global::System.Collections.Generic.List<JNINativeMethod> methods = new global::System.Collections.Generic.List<JNINativeMethod>();
			// Properties are registered as get/set pairs. The numeric suffix on each CLR-side name
			// only keeps the getter and setter for the same property distinct.
			methods.Add(JNINativeMethod.Create(__type, @"getAssemblyName", @"AssemblyName0", @"()Ljava/lang/String;"));
			methods.Add(JNINativeMethod.Create(__type, @"setAssemblyName", @"AssemblyName1", @"(Ljava/lang/String;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getAssemblyPath", @"AssemblyPath2", @"()Ljava/lang/String;"));
			methods.Add(JNINativeMethod.Create(__type, @"setAssemblyPath", @"AssemblyPath3", @"(Ljava/lang/String;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getMethodName", @"MethodName4", @"()Ljava/lang/String;"));
			methods.Add(JNINativeMethod.Create(__type, @"setMethodName", @"MethodName5", @"(Ljava/lang/String;)V"));
			// Boolean properties use descriptor Z, so the static methods take and return a plain
			// bool without any Convertor call.
			methods.Add(JNINativeMethod.Create(__type, @"getLog", @"Log6", @"()Z"));
			methods.Add(JNINativeMethod.Create(__type, @"setLog", @"Log7", @"(Z)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getFullTrust", @"FullTrust8", @"()Z"));
			methods.Add(JNINativeMethod.Create(__type, @"setFullTrust", @"FullTrust9", @"(Z)V"));
			// The Java getter for IsSingleton is named isSingleton rather than getIsSingleton,
			// while its setter is setIsSingleton; Java callers must use these exact names.
			methods.Add(JNINativeMethod.Create(__type, @"isSingleton", @"IsSingleton10", @"()Z"));
			methods.Add(JNINativeMethod.Create(__type, @"setIsSingleton", @"IsSingleton11", @"(Z)V"));
			// The five Map-typed properties travel as java.util.Map handles in both directions.
			methods.Add(JNINativeMethod.Create(__type, @"getMethodArguments", @"MethodArguments12", @"()Ljava/util/Map;"));
			methods.Add(JNINativeMethod.Create(__type, @"setMethodArguments", @"MethodArguments13", @"(Ljava/util/Map;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getInboundProperties", @"InboundProperties14", @"()Ljava/util/Map;"));
			methods.Add(JNINativeMethod.Create(__type, @"setInboundProperties", @"InboundProperties15", @"(Ljava/util/Map;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getSessionProperties", @"SessionProperties16", @"()Ljava/util/Map;"));
			methods.Add(JNINativeMethod.Create(__type, @"setSessionProperties", @"SessionProperties17", @"(Ljava/util/Map;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getOutboundProperties", @"OutboundProperties18", @"()Ljava/util/Map;"));
			methods.Add(JNINativeMethod.Create(__type, @"setOutboundProperties", @"OutboundProperties19", @"(Ljava/util/Map;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getInvocationProperties", @"InvocationProperties20", @"()Ljava/util/Map;"));
			methods.Add(JNINativeMethod.Create(__type, @"setInvocationProperties", @"InvocationProperties21", @"(Ljava/util/Map;)V"));
			// Result is described as system/Object, not java/lang/Object, matching the general
			// object conversion used in Result22 and Result23.
			methods.Add(JNINativeMethod.Create(__type, @"getResult", @"Result22", @"()Lsystem/Object;"));
			methods.Add(JNINativeMethod.Create(__type, @"setResult", @"Result23", @"(Lsystem/Object;)V"));
			methods.Add(JNINativeMethod.Create(__type, @"getNotifyEvents", @"NotifyEvents24", @"()Z"));
			methods.Add(JNINativeMethod.Create(__type, @"setNotifyEvents", @"NotifyEvents25", @"(Z)V"));
			// The constructor entry takes the Java object being built, typed as IClrProxy, and
			// returns void; the CLR instance is created and attached inside __ctorProcessRequest0.
			methods.Add(JNINativeMethod.Create(__type, @"__ctorProcessRequest0", @"__ctorProcessRequest0", @"(Lnet/sf/jni4net/inj/IClrProxy;)V"));
			return methods;
		}
		
		/// <summary>
		/// Getter pattern shared by every reader below: wrap the env, resolve the Java object to
		/// its CLR instance, read the property, convert it back to a Java handle.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle AssemblyName0(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// Stays a default handle if anything below throws, so the caller receives an empty
			// result alongside the exception raised through the env.
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				// StrongJp2C maps the Java-side object handle to the CLR ProcessRequest it
				// represents; every getter and setter depends on this lookup.
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				// Converts the CLR string into a Java string handle for the return value.
				@__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.AssemblyName);
			}
			catch (System.Exception e)
			{
				// Passes the CLR exception to the env so it reaches the JVM instead of unwinding
				// through the native call.
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Setter pattern shared by every writer below: resolve the target, convert the incoming
		/// Java value, assign the property. A void method has nothing to return on failure.
		/// </summary>
		static void AssemblyName1(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				// Converts the Java string handle into a CLR string before assigning it.
				@__real.AssemblyName = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Same string getter pattern as AssemblyName0, applied to AssemblyPath.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle AssemblyPath2(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.AssemblyPath);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Same string setter pattern as AssemblyName1, applied to AssemblyPath.
		/// </summary>
		static void AssemblyPath3(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.AssemblyPath = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// String getter for MethodName.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle MethodName4(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.StrongC2JString(@__env, @__real.MethodName);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// String setter for MethodName.
		/// </summary>
		static void MethodName5(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.MethodName = global::net.sf.jni4net.utils.Convertor.StrongJ2CString(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Boolean getter: the property value is returned directly as the JNI boolean.
		/// </summary>
		static bool Log6(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// Returned as false when an exception is raised through the env.
			bool @__return = default(bool);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = @__real.Log;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Boolean setter: the JNI boolean arrives as a bool and is assigned unchanged.
		/// </summary>
		static void Log7(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, bool @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.Log = @value;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Boolean getter for FullTrust, following the same pattern as Log6.
		/// </summary>
		static bool FullTrust8(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			bool @__return = default(bool);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = @__real.FullTrust;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Boolean setter for FullTrust, following the same pattern as Log7.
		/// </summary>
		static void FullTrust9(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, bool @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.FullTrust = @value;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Boolean getter for IsSingleton, which Java calls isSingleton.
		/// </summary>
		static bool IsSingleton10(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			bool @__return = default(bool);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = @__real.IsSingleton;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Boolean setter for IsSingleton, which Java calls setIsSingleton.
		/// </summary>
		static void IsSingleton11(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, bool @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.IsSingleton = @value;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Map getter. The property already has type java.util.Map, so FullC2J is asked for that
		/// type rather than a string conversion.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle MethodArguments12(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<global::java.util.Map>(@__env, @__real.MethodArguments);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Map setter. FullJ2C turns the incoming handle back into a java.util.Map for the
		/// property.
		/// </summary>
		static void MethodArguments13(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.MethodArguments = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::java.util.Map>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Map getter for InboundProperties, same conversion as MethodArguments12.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle InboundProperties14(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<global::java.util.Map>(@__env, @__real.InboundProperties);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Map setter for InboundProperties, same conversion as MethodArguments13.
		/// </summary>
		static void InboundProperties15(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.InboundProperties = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::java.util.Map>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Map getter for SessionProperties.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle SessionProperties16(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<global::java.util.Map>(@__env, @__real.SessionProperties);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Map setter for SessionProperties.
		/// </summary>
		static void SessionProperties17(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.SessionProperties = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::java.util.Map>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Map getter for OutboundProperties.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle OutboundProperties18(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<global::java.util.Map>(@__env, @__real.OutboundProperties);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Map setter for OutboundProperties.
		/// </summary>
		static void OutboundProperties19(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.OutboundProperties = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::java.util.Map>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Map getter for InvocationProperties.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle InvocationProperties20(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<global::java.util.Map>(@__env, @__real.InvocationProperties);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Map setter for InvocationProperties.
		/// </summary>
		static void InvocationProperties21(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.InvocationProperties = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::java.util.Map>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Result is typed object, so the generic object converter is used rather than a string- or
		/// Map-specific one.
		/// </summary>
		static global::net.sf.jni4net.utils.JniHandle Result22(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<object>(@__env, @__real.Result);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		static void Result23(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				// The incoming handle is converted as a general object before being stored in
				// Result.
				@__real.Result = global::net.sf.jni4net.utils.Convertor.FullJ2C<object>(@__env, @value);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Boolean getter for NotifyEvents.
		/// </summary>
		static bool NotifyEvents24(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			bool @__return = default(bool);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__return = @__real.NotifyEvents;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		/// <summary>
		/// Boolean setter for NotifyEvents.
		/// </summary>
		static void NotifyEvents25(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, bool @value)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::Org.Mule.Api.Routing.ProcessRequest @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @__obj);
				@__real.NotifyEvents = @value;
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		
		/// <summary>
		/// Native constructor, called statically with the class handle and the Java object under
		/// construction.
		/// </summary>
		static void __ctorProcessRequest0(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				// Builds a fresh CLR ProcessRequest for the new Java object.
				global::Org.Mule.Api.Routing.ProcessRequest @__real = new global::Org.Mule.Api.Routing.ProcessRequest();
				// InitProxy links the Java object to the CLR instance, so later StrongJp2C calls
				// on that object resolve to this instance.
				global::net.sf.jni4net.utils.Convertor.InitProxy(@__env, @__obj, @__real);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		/// <summary>
		/// Lets the bridge create a __ProcessRequest, whose constructor is private, bound to a
		/// given env.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
		{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
			{
				return new global::Org.Mule.Api.Routing.__ProcessRequest(@__env);
			}
		}
	}
}
