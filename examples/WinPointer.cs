/*
 * Acts as the Java host of CsWinPointer. It registers the plugin's assembly and defines
 * examples.PenListener, an IWinPointerReader whose three methods print their name and arguments.
 * Then it creates the plugin, initialises it with that listener, prints the maximum pressure and
 * drives a pen stroke on a tablet, so the plugin's events reach the listener.
 */
using System;
using System.Collections.Generic;
using Microsoft.StylusInput;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>Plays the Java host of CsWinPointer: a listener that prints what it gets, and a short pen stroke on the stand-in tablet.</summary>
        static void winpointer(string[] args)
        {
            var jvm = JavaVM.Default;
            jvm.RegisterAssembly(typeof(CsWinPointer.WinPointerPlugin).Assembly);
            // Builds a handler that prints the given name and the received values and returns
            // null, as the methods return void.
            JavaMethod print(string name) => (self, values) => { Console.WriteLine(name + "(" + string.Join(", ", values) + ")"); return null; };
            // Keys are method name plus JNI descriptor; "(IIIZIII)V" takes three ints, a boolean
            // and three ints and returns nothing.
            jvm.DefineClass("examples.PenListener", new Dictionary<string, JavaMethod>
            {
                { "PointerXYEvent(IIIZIII)V", print("PointerXYEvent") },
                { "PointerButtonEvent(IIIZI)V", print("PointerButtonEvent") },
                { "PointerEvent(IIIZ)V", print("PointerEvent") },
            }, "cswinpointer.IWinPointerReader");
            using (var pen = new PenTablet(new IntPtr(1), 32767, 32767, 1023))
            {
                var plugin = jvm.NewObject("cswinpointer.WinPointerPlugin");
                jvm.Call(plugin, "Initialize", "(Lcswinpointer/IWinPointerReader;J)V", jvm.NewObject("examples.PenListener"), 1L);
                // The call returns an int array; only its first element is printed.
                Console.WriteLine("getMaximumPressure: " + ((int[])jvm.ValueOf((JniHandle)jvm.Call(plugin, "getMaximumPressure", "()[I")))[0]);
                // The calls follow a stroke's order: in range, down, move, button 0 pressed and
                // released, up, out of range.
                pen.InRange(false);
                pen.Down(100, 200, 400);
                pen.Move(110, 205, 650);
                pen.Button(0, true);
                pen.Button(0, false);
                pen.Up(120, 210);
                pen.OutOfRange();
            }
        }
    }
}
