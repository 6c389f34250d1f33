/*
 * Plays a Java host against WinPointerPlugin. Listener objects record each call they get,
 * Initialize wires one of them to the plugin, and the recorded calls are compared after pen input
 * on a PenTablet. The other tests read the maximum pressure back and check that .NET exceptions
 * reach Java callers as JavaThrowable with the original inside.
 */
using System;
using System.Collections.Generic;
using CsWinPointer;
using Microsoft.StylusInput;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
using Xunit;

namespace Tests
{
    /// <summary>The tests play the Java host through the jni4net stand-in and the pen through the stylus stand-in.</summary>
    public class WinPointerTests
    {
        /// <summary>
        /// JNI signature of Initialize: it takes an IWinPointerReader and a long, and returns void.
        /// </summary>
        private const string Initialize = "(Lcswinpointer/IWinPointerReader;J)V";
        private static readonly JavaVM Jvm = JavaVM.Default;

        static WinPointerTests()
        {
            // Registering in the static constructor runs once, before any test asks the JVM for a
            // cswinpointer object.
            Jvm.RegisterAssembly(typeof(WinPointerPlugin).Assembly);
        }

        /// <summary>A Java listener object that writes down each call it gets.</summary>
        private static JniHandle Listener(string javaClass, List<string> calls)
        {
            // Each entry is the kind followed by the arguments joined with spaces, for example
            // "button 1 1 <event> False 0". Returning null fits the void methods.
            JavaMethod record(string kind) => (self, args) => { calls.Add(kind + " " + string.Join(" ", args)); return null; };
            // Keys are the method name plus its JNI signature. The class is declared to implement
            // cswinpointer.IWinPointerReader so Initialize accepts it as the reader.
            Jvm.DefineClass(javaClass, new Dictionary<string, JavaMethod>
            {
                { "PointerXYEvent(IIIZIII)V", record("xy") },
                { "PointerButtonEvent(IIIZI)V", record("button") },
                { "PointerEvent(IIIZ)V", record("pointer") },
            }, "cswinpointer.IWinPointerReader");
            return Jvm.NewObject(javaClass);
        }

        [Fact]
        public void PenInputReachesTheJavaListener()
        {
            var calls = new List<string>();
            // The last argument is the tablet's maximum pressure, as the next test shows. The
            // handle matches the one given to Initialize.
            using (var pen = new PenTablet(new IntPtr(0x51), 20000, 15000, 1023))
            {
                var plugin = Jvm.NewObject("cswinpointer.WinPointerPlugin");
                Jvm.Call(plugin, "Initialize", Initialize, Listener("tests.StrokeListener", calls), 0x51L);
                pen.InRange(false);
                pen.Move(10, 20, 0);
                pen.Down(11, 21, 300);
                pen.Move(12, 22, 512);
                pen.Button(0, true);
                pen.Button(0, false);
                pen.Up(13, 23);
                pen.OutOfRange();
            }
            // Down and Up arrive as pointer events without coordinates, so 11,21, 13,23 and the
            // pressure 300 never appear. Only moves carry x, y and pressure: a hover before Down
            // and a move after it.
            Assert.Equal(new[]
            {
                "pointer 1 1 " + WinPointerPlugin.EventInRange + " False",
                "xy 1 1 " + WinPointerPlugin.EventHover + " False 10 20 0",
                "pointer 1 1 " + WinPointerPlugin.EventDown + " False",
                "xy 1 1 " + WinPointerPlugin.EventMove + " False 12 22 512",
                "button 1 1 " + WinPointerPlugin.EventButtonDown + " False 0",
                "button 1 1 " + WinPointerPlugin.EventButtonUp + " False 0",
                "pointer 1 1 " + WinPointerPlugin.EventUp + " False",
                "pointer 1 1 " + WinPointerPlugin.EventOutOfRange + " False",
            }, calls);
        }

        [Fact]
        public void GetMaximumPressureGivesTheTabletsMaximum()
        {
            using (new PenTablet(new IntPtr(0x52), 20000, 15000, 2047))
            {
                var plugin = Jvm.NewObject("cswinpointer.WinPointerPlugin");
                Jvm.Call(plugin, "Initialize", Initialize, Listener("tests.PressureListener", new List<string>()), 0x52L);
                // getMaximumPressure returns a Java int array, which ValueOf turns into a .NET
                // array holding the 2047 given to PenTablet.
                Assert.Equal(new[] { 2047 }, Jvm.ValueOf((JniHandle)Jvm.Call(plugin, "getMaximumPressure", "()[I")));
            }
        }

        /// <summary>A .NET reader whose every call fails.</summary>
        private sealed class FailingReader : IWinPointerReader
        {
            public void PointerXYEvent(int deviceType, int pointerID, int eventType, bool inverted, int x, int y, int pressure) => throw new InvalidOperationException("xy");
            public void PointerButtonEvent(int deviceType, int pointerID, int eventType, bool inverted, int buttonIndex) => throw new InvalidOperationException("button");
            public void PointerEvent(int deviceType, int pointerID, int eventType, bool inverted) => throw new InvalidOperationException("pointer");
        }

        [Fact]
        public void ExceptionsOfADotNetReaderComeBackToJavaAsPendingExceptions()
        {
            var reader = (JniLocalHandle)Jvm.NewObject("cswinpointer.IWinPointerReader");
            // Binds the Java reader object to FailingReader, so calls made on it from Java run the
            // .NET methods.
            Convertor.InitProxy(Jvm.Env, reader, new FailingReader());
            Assert.Equal("xy", Assert.Throws<JavaThrowable>(() => Jvm.Call(reader, "PointerXYEvent", "(IIIZIII)V", 1, 1, 1, false, 10, 20, 300)).InnerException.Message);
            Assert.Equal("button", Assert.Throws<JavaThrowable>(() => Jvm.Call(reader, "PointerButtonEvent", "(IIIZI)V", 1, 1, 7, false, 0)).InnerException.Message);
            Assert.Equal("pointer", Assert.Throws<JavaThrowable>(() => Jvm.Call(reader, "PointerEvent", "(IIIZ)V", 1, 1, 3, false)).InnerException.Message);
        }

        [Fact]
        public void ExceptionsInNativeCallsComeBackToJavaAsPendingExceptions()
        {
            var plugin = Jvm.NewObject("cswinpointer.WinPointerPlugin");
            // A zero handle makes Initialize throw ArgumentException, which comes back as the
            // inner exception of JavaThrowable.
            var thrown = Assert.Throws<JavaThrowable>(() => Jvm.Call(plugin, "Initialize", Initialize, Listener("tests.NoWindowListener", new List<string>()), 0L));
            Assert.IsType<ArgumentException>(thrown.InnerException);
            // A Java string is no IWinPointerReader.
            thrown = Assert.Throws<JavaThrowable>(() => Jvm.Call(plugin, "Initialize", Initialize, "reader", 0x53L));
            Assert.IsType<InvalidCastException>(thrown.InnerException);
        }
    }
}
