/*
 * Exposes the CLR WinPointerPlugin to Java through jni4net, so that Java can construct it, deliver
 * RealTimeStylus callbacks, initialize it and query it. __Init registers nineteen natives. Each
 * static entry point wraps the JNI environment, resolves the Java object to the CLR plugin with
 * StrongJp2C, converts its arguments, calls the matching member, and turns a CLR exception into a
 * pending Java exception. Fifteen entry points forward stylus events to IStylusSyncPlugin members.
 * The rest cover the data interest mask, Initialize, the maximum pressure and construction.
 */
using System;
using System.Collections.Generic;
using Microsoft.StylusInput;
using Microsoft.StylusInput.PluginData;
using net.sf.jni4net.attributes;
using net.sf.jni4net.inj;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace CsWinPointer{
    [JavaProxy(typeof(CsWinPointer.WinPointerPlugin), typeof(CsWinPointer.WinPointerPlugin_))]
    [ClrWrapper(typeof(CsWinPointer.WinPointerPlugin), typeof(CsWinPointer.WinPointerPlugin_))]
    internal sealed class __WinPointerPlugin : java.lang.Object
    {
        
        /// <summary>
        /// Java class for WinPointerPlugin, set by InitJNI and returned by
        /// WinPointerPlugin_._class; null until then.
        /// </summary>
        internal static global::java.lang.Class staticClass;

        /// <summary>
        /// Only the class is stored. This type makes no calls into Java, so no method IDs are
        /// looked up, unlike the reader proxy.
        /// </summary>
        private static void InitJNI(global::net.sf.jni4net.jni.JNIEnv __env, java.lang.Class __class)
        {
            staticClass = __class;
        }

        /// <summary>
        /// Private: only ContructionHelper.CreateProxy creates these proxies.
        /// </summary>
        private __WinPointerPlugin(global::net.sf.jni4net.jni.JNIEnv @__env) : 
                base(@__env)
        {
        }

        /// <summary>
        /// First name is the Java method, second the CLR entry point. The fifteen stylus callbacks
        /// share (Lsystem/Object;Lsystem/Object;)V, so Java passes sender and data untyped, and
        /// each entry point fixes the concrete CLR type itself. getDataInterest returns a
        /// system.Enum object. Initialize takes a reader plus a Java long (J) that arrives as the
        /// IntPtr hWnd. getMaximumPressure returns an int array ([I). __ctorWinPointerPlugin0
        /// receives the IClrProxy being constructed. Renaming an entry point means changing its
        /// string here.
        /// </summary>
        private static global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod> @__Init(global::net.sf.jni4net.jni.JNIEnv @__env, java.lang.Class @__class)
        {
            global::System.Type @__type = typeof(CsWinPointer.__WinPointerPlugin);
            return new global::System.Collections.Generic.List<global::net.sf.jni4net.jni.JNINativeMethod>() {JNINativeMethod.Create(@__type, "RealTimeStylusEnabled", "RealTimeStylusEnabled0", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "RealTimeStylusDisabled", "RealTimeStylusDisabled1", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusInRange", "StylusInRange2", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusOutOfRange", "StylusOutOfRange3", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusDown", "StylusDown4", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusUp", "StylusUp5", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusButtonDown", "StylusButtonDown6", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "StylusButtonUp", "StylusButtonUp7", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "InAirPackets", "InAirPackets8", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "Packets", "Packets9", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "SystemGesture", "SystemGesture10", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "TabletAdded", "TabletAdded11", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "TabletRemoved", "TabletRemoved12", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "CustomStylusDataAdded", "CustomStylusDataAdded13", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "Error", "Error14", "(Lsystem/Object;Lsystem/Object;)V"), JNINativeMethod.Create(@__type, "getDataInterest", "DataInterest15", "()Lsystem/Enum;"), JNINativeMethod.Create(@__type, "Initialize", "Initialize16", "(Lcswinpointer/IWinPointerReader;J)V"), JNINativeMethod.Create(@__type, "getMaximumPressure", "MaximumPressure17", "()[I"), JNINativeMethod.Create(@__type, "__ctorWinPointerPlugin0", "__ctorWinPointerPlugin0", "(Lnet/sf/jni4net/inj/IClrProxy;)V")};
        }

		/// <summary>
		/// Pattern shared by all fifteen stylus entry points: __obj is the plugin's Java proxy,
		/// sender becomes a RealTimeStylus, and data becomes the event's own class, here
		/// RealTimeStylusEnabledData. The conversions sit inside the try, so a failed conversion
		/// reaches Java the same way as an exception thrown by the plugin.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void RealTimeStylusEnabled0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				// StrongJp2C resolves the Java proxy to the CLR object it stands for. The cast
				// then reaches the IStylusSyncPlugin member, whether WinPointerPlugin implements
				// it explicitly or implicitly.
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@RealTimeStylusEnabled(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.RealTimeStylusEnabledData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				// Left pending in the JVM; the void entry point then just returns, and nothing
				// crosses the native boundary.
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Counterpart of RealTimeStylusEnabled0, converting data to RealTimeStylusDisabledData.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void RealTimeStylusDisabled1(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@RealTimeStylusDisabled(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.RealTimeStylusDisabledData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Converts data to StylusInRangeData.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusInRange2(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusInRange(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusInRangeData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Differs from StylusInRange2 only in converting data to StylusOutOfRangeData.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusOutOfRange3(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusOutOfRange(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusOutOfRangeData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Pen contact: StylusDownData here, StylusUpData in StylusUp5.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusDown4(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusDown(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusDownData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusUp5(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusUp(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusUpData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Stylus buttons: StylusButtonDownData here, StylusButtonUpData in StylusButtonUp7.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusButtonDown6(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusButtonDown(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusButtonDownData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void StylusButtonUp7(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@StylusButtonUp(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.StylusButtonUpData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Converts data to InAirPacketsData.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void InAirPackets8(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@InAirPackets(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.InAirPacketsData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Same flow as InAirPackets8, with PacketsData.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void Packets9(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@Packets(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.PacketsData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// SystemGestureData is converted and handed on unchanged.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void SystemGesture10(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@SystemGesture(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.SystemGestureData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Tablet set changes: TabletAddedData here, TabletRemovedData in TabletRemoved12.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void TabletAdded11(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@TabletAdded(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.TabletAddedData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void TabletRemoved12(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@TabletRemoved(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.TabletRemovedData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Data converts to CustomStylusData, the only callback whose data class is not the event
		/// name plus Data.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void CustomStylusDataAdded13(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@CustomStylusDataAdded(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.CustomStylusData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// ErrorData is delivered to the plugin's Error member like any other event, so an
		/// exception thrown while handling it also goes back to Java as pending.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void Error14(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle sender, global::net.sf.jni4net.utils.JniLocalHandle data)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@Error(global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.RealTimeStylus>(@__env, sender), global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::Microsoft.StylusInput.PluginData.ErrorData>(@__env, data));
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Serves Java's getDataInterest. It reads the plugin's IStylusSyncPlugin.DataInterest
		/// property and returns the DataInterestMask value as a Java-side object, matching the
		/// system.Enum return type in the descriptor.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static global::net.sf.jni4net.utils.JniHandle DataInterest15(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			// If an exception is caught, this default handle goes back to the JVM, which then
			// raises the pending exception.
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				// StrongC2Jp wraps the CLR enum value in a Java object, and that handle is what
				// Java receives.
				@__return = global::net.sf.jni4net.utils.Convertor.StrongC2Jp<global::Microsoft.StylusInput.DataInterestMask>(@__env, ((global::Microsoft.StylusInput.IStylusSyncPlugin) @__this).@DataInterest);
				return @__return;
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
			return @__return;
		} 

		/// <summary>
		/// Serves Java's Initialize. The Java long from the (Lcswinpointer/IWinPointerReader;J)V
		/// descriptor arrives unchanged as IntPtr hWnd.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void Initialize16(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj, global::net.sf.jni4net.utils.JniLocalHandle source, global::System.IntPtr hWnd)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				// FullJ2C, not StrongJp2C, turns source into a CLR IWinPointerReader. That is the
				// interface whose __IWinPointerReader proxy forwards PointerXYEvent,
				// PointerButtonEvent and PointerEvent calls to a Java implementation.
				@__this.@Initialize(global::net.sf.jni4net.utils.Convertor.FullJ2C<global::CsWinPointer.IWinPointerReader>(@__env, source), hWnd);
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
		} 

		/// <summary>
		/// Serves Java's getMaximumPressure, whose ([I) descriptor wants an int array.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static global::net.sf.jni4net.utils.JniHandle MaximumPressure17(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			global::net.sf.jni4net.utils.JniHandle @__return = default(global::net.sf.jni4net.utils.JniHandle);
			try
			{
				global::CsWinPointer.WinPointerPlugin @__this = global::net.sf.jni4net.utils.Convertor.StrongJp2C<global::CsWinPointer.WinPointerPlugin>(@__env, @__obj);
				// The single value from GetMaxPressureVal is wrapped in a one-element array; for
				// example, 1023 reaches Java as an array of length 1 holding 1023.
				@__return = global::net.sf.jni4net.utils.Convertor.ArrayPrimC2J(@__env, new int[] {@__this.@GetMaxPressureVal()});
				return @__return;
			}
			catch (global::System.Exception exc)
			{
				@__env.ThrowExisting(exc);
			}
			return @__return;
		} 

		/// <summary>
		/// Runs when Java constructs a WinPointerPlugin: __class is the Java class, and __obj is
		/// the new Java proxy object.
		/// </summary>
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		[global::System.Security.SecurityCritical]
		private static void __ctorWinPointerPlugin0(global::System.IntPtr __envp, global::net.sf.jni4net.utils.JniLocalHandle __class, global::net.sf.jni4net.utils.JniLocalHandle __obj)
		{
			global::net.sf.jni4net.jni.JNIEnv @__env = global::net.sf.jni4net.jni.JNIEnv.Wrap(__envp);
			try
			{
				// The CLR plugin is created first, then bound to __obj by InitProxy. Afterwards,
				// StrongJp2C on that Java object in the entry points above resolves to this
				// instance.
				global::CsWinPointer.WinPointerPlugin @__real = new global::CsWinPointer.WinPointerPlugin();
				global::net.sf.jni4net.utils.Convertor.InitProxy(@__env, @__obj, @__real);
			}
			catch (global::System.Exception exc)
			{
				// A failure in the CLR constructor or in InitProxy surfaces in Java as the pending
				// exception of the construction call.
				@__env.ThrowExisting(exc);
			}
		} 
        /// <summary>
        /// Lets jni4net create a CLR-side __WinPointerPlugin proxy object; each CreateProxy call
        /// makes a new proxy.
        /// </summary>
        internal sealed class ContructionHelper : global::net.sf.jni4net.utils.IConstructionHelper
        {
            
            public global::net.sf.jni4net.jni.IJvmProxy CreateProxy(global::net.sf.jni4net.jni.JNIEnv @__env)
            {
                return new __WinPointerPlugin(@__env);
            }
        }
    }
}
