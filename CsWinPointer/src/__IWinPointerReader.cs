/*
 * Bridges the IWinPointerReader interface between the CLR and a Java VM in both directions through
 * jni4net. When CLR code holds a Java implementation, this proxy forwards each interface call to
 * Java with CallVoidMethod, using method IDs that InitJNI caches. When Java calls the interface's
 * native methods, __Init routes them to the static entry points, which resolve the target to a CLR
 * IWinPointerReader, call it, and turn any CLR exception into a pending Java exception. InitJNI
 * must run before any proxy call, because the forwarding methods read the IDs it stores.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace CsWinPointer{
    [JavaProxy(typeof(CsWinPointer.IWinPointerReader), typeof(CsWinPointer.IWinPointerReader_))]
    [ClrWrapper(typeof(CsWinPointer.IWinPointerReader), typeof(CsWinPointer.IWinPointerReader_))]
    internal sealed class __IWinPointerReader : java.lang.Object, CsWinPointer.IWinPointerReader
    {
        
        /// <summary>
        /// Java class for the interface, set by InitJNI and also returned by
        /// IWinPointerReader_._class; null until InitJNI runs.
        /// </summary>
        internal static global::java.lang.Class staticClass;
        /// <summary>
        /// Method IDs are looked up once in InitJNI and reused on every forwarded call; each stays
        /// valid only while its descriptor matches the Java method.
        /// </summary>
        internal static global::net.sf.jni4net.jni.MethodId j4n_PointerXYEvent0;
        internal static global::net.sf.jni4net.jni.MethodId j4n_PointerButtonEvent1;
        internal static global::net.sf.jni4net.jni.MethodId j4n_PointerEvent2;

        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv __env, java.lang.Class __class)
        {
            staticClass = __class;
            j4n_PointerXYEvent0 = @__env.GetMethodID(@staticClass, "PointerXYEvent", "(IIIZIII)V");
            j4n_PointerButtonEvent1 = @__env.GetMethodID(@staticClass, "PointerButtonEvent", "(IIIZI)V");
            j4n_PointerEvent2 = @__env.GetMethodID(@staticClass, "PointerEvent", "(IIIZ)V");
        }

        /// <summary>
        /// Private: only ContructionHelper.CreateProxy creates instances, which it can do as a
        /// nested class.
        /// </summary>
        private __IWinPointerReader(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }

        /// <summary>
        /// Each argument is packed as a JNI value in declaration order, so this array must stay in
        /// step with the (IIIZIII)V descriptor behind j4n_PointerXYEvent0.
        /// </summary>
        public void PointerXYEvent(int deviceType, int pointerID, int eventType, bool inverted, int x, int y, int pressure)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.@Env;
            // The frame releases the local references made during the call when the using block
            // ends, so frequent events do not accumulate them. Its capacity is set per method: 24
            // here, 20 and 18 in the shorter calls.
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 24)){
                @__env.CallVoidMethod(this, CsWinPointer.__IWinPointerReader.j4n_PointerXYEvent0, new net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParPrimC2J(deviceType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pointerID), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eventType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(inverted), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(x), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(y), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pressure)});
            }
        }

        /// <summary>
        /// Same pattern with five values matching (IIIZI)V; buttonIndex takes the place of x, y and
        /// pressure.
        /// </summary>
        public void PointerButtonEvent(int deviceType, int pointerID, int eventType, bool inverted, int buttonIndex)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.@Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 20)){
                @__env.CallVoidMethod(this, CsWinPointer.__IWinPointerReader.j4n_PointerButtonEvent1, new net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParPrimC2J(deviceType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pointerID), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eventType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(inverted), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(buttonIndex)});
            }
        }

        /// <summary>
        /// Four values matching (IIIZ)V.
        /// </summary>
        public void PointerEvent(int deviceType, int pointerID, int eventType, bool inverted)
        {
            global::net.sf.jni4net.jni.JNIEnv @__env = this.@Env;
            using (new global::net.sf.jni4net.jni.LocalFrame(@__env, 18)){
                @__env.CallVoidMethod(this, CsWinPointer.__IWinPointerReader.j4n_PointerEvent2, new net.sf.jni4net.jni.Value[] {global::net.sf.jni4net.utils.Convertor.ParPrimC2J(deviceType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(pointerID), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(eventType), global::net.sf.jni4net.utils.Convertor.ParPrimC2J(inverted)});
            }
        }

        /// <summary>
        /// Lists the natives for registration. In each Create call, the first name is the Java
        /// method and the second is the static CLR method that serves it, so Java's PointerXYEvent
        /// runs PointerXYEvent0. Renaming an entry point means changing its string here.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            global::System.Type @__type = typeof(CsWinPointer.__IWinPointerReader);
            return new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>() {JNINativeMethod.Create(@__type, "PointerXYEvent", "PointerXYEvent0", "(IIIZIII)V"), JNINativeMethod.Create(@__type, "PointerButtonEvent", "PointerButtonEvent1", "(IIIZI)V"), JNINativeMethod.Create(@__type, "PointerEvent", "PointerEvent2", "(IIIZ)V")};
        }

		/// <summary>
		/// Native entry for Java's PointerXYEvent: wraps the raw env pointer, resolves the Java
		/// object to a CLR IWinPointerReader with FullJ2C, and passes the primitives through
		/// unchanged. The attributes let the catch block also receive corrupted-state exceptions,
		/// which the runtime otherwise would not deliver to it.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void PointerXYEvent0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, int deviceType, int pointerID, int eventType, bool inverted, int x, int y, int pressure)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.IWinPointerReader @__this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::CsWinPointer.IWinPointerReader>(@__env, @__obj);
				@__this.@PointerXYEvent(deviceType, pointerID, eventType, inverted, x, y, pressure);
			}
			catch (global::System.Exception exc)
			{
				// The exception is left pending in the JVM, so the Java caller sees it once this
				// native method returns, instead of it crossing the native boundary.
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Same flow for Java's PointerButtonEvent, with buttonIndex as the fifth value.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void PointerButtonEvent1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, int deviceType, int pointerID, int eventType, bool inverted, int buttonIndex)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.IWinPointerReader @__this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::CsWinPointer.IWinPointerReader>(@__env, @__obj);
				@__this.@PointerButtonEvent(deviceType, pointerID, eventType, inverted, buttonIndex);
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Same flow for Java's PointerEvent, with only the four shared values.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void PointerEvent2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, int deviceType, int pointerID, int eventType, bool inverted)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.IWinPointerReader @__this = global::net.sf.jni4net.utils.Convertor.FullJ2C<global::CsWinPointer.IWinPointerReader>(@__env, @__obj);
				@__this.@PointerEvent(deviceType, pointerID, eventType, inverted);
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 
        /// <summary>
        /// Lets jni4net build a CLR-side __IWinPointerReader for a Java object; each CreateProxy
        /// call returns a new proxy.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new __IWinPointerReader(@__env);
            }
        }
    }
}
