/*
 * Exposes the CLR Router to Java through jni4net with one native method, Process, and a native
 * constructor. InitJNI keeps the Java class handle that Router_._class returns. __Init binds the
 * Java names to the static methods here. Process0 resolves both the router and its ProcessRequest
 * argument from Java handles, calls Router.Process, and converts the result back as a general
 * object. Exceptions are passed to the env, and a default handle is returned.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
namespace Org.Mule.Api.Routing
{
	public class Router_
	{
		public static java.lang.Class _class { get { return __Router.staticClass; } }
	}
	[JavaProxy(typeof(global::Org.Mule.Api.Routing.Router), typeof(global::Org.Mule.Api.Routing.Router_))]
	[ClrWrapper(typeof(global::Org.Mule.Api.Routing.Router), typeof(global::Org.Mule.Api.Routing.Router_))]
	internal sealed class __Router : java.lang.Object
	{
		internal static global::java.lang.Class staticClass;
		
		private __Router(global::net.sf.jni4net.jni.JNIEnv @__env) : base(@__env) {}
		static void InitJNI(net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
		{
			staticClass = @__class;
		}
		
		static System.Collections.Generic.List<JNINativeMethod> __Init(net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
		{
			global::System.Type __type = typeof(global::Org.Mule.Api.Routing.__Router);
			global::System.Collections.Generic.List<JNINativeMethod> methods = new global::System.Collections.Generic.List<JNINativeMethod>();
			// The descriptor takes an org.mule.api.routing.ProcessRequest and returns
			// system.Object, matching the two conversions in Process0.
			methods.Add(JNINativeMethod.Create(__type, @"Process", @"Process0", @"(Lorg/mule/api/routing/ProcessRequest;)Lsystem/Object;"));
			methods.Add(JNINativeMethod.Create(__type, @"__ctorRouter0", @"__ctorRouter0", @"(Lnet/sf/jni4net/inj/IClrProxy;)V"));
			return methods;
		}
		
		static global::net.sf.jni4net.utils.JniHandle Process0(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle @__obj, global::net.sf.jni4net.utils.JniLocalHandle @request)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::Org.Mule.Api.Routing.Router @__real = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.Router>(@__env, @__obj);
				// The request handle is resolved with the same StrongJp2C lookup the
				// ProcessRequest proxy uses. The result, typed object, goes back through the
				// generic converter.
				@__return = global::net.sf.jni4net.utils.Convertor.FullC2J<object>(@__env, @__real.Process(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Org.Mule.Api.Routing.ProcessRequest>(@__env, @request)));
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
			return @__return;
		}
		
		static void __ctorRouter0(System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle @__obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				// Creates the CLR Router, and InitProxy attaches it to the Java object being
				// constructed.
				global::Org.Mule.Api.Routing.Router @__real = new global::Org.Mule.Api.Routing.Router();
				global::net.sf.jni4net.utils.Convertor.InitProxy(@__env, @__obj, @__real);
			}
			catch (System.Exception e)
			{
				@__env.ThrowExisting(e);
			}
		}
		/// <summary>
		/// Gives the bridge a way to build a __Router around an env despite the private
		/// constructor.
		/// </summary>
		internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
		{
			public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
			{
				return new global::Org.Mule.Api.Routing.__Router(@__env);
			}
		}
	}
}
