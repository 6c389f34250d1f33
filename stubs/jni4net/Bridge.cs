// Stand-in for jni4net's Bridge and BridgeSetup: the members that BridgeManager calls to start the JVM
// and register the proxy assembly. Starting a JVM is not done yet: the methods refuse with
// NotSupportedException.
using System;
using System.Reflection;

namespace net.sf.jni4net
{
    public class BridgeSetup
    {
        public BridgeSetup(bool verbose)
        {
        }

        public bool BindStatic { get; set; }

        public string JavaHome { get; set; }

        public void AddAllJarsClassPath(string folder) { throw new NotSupportedException("jni4net: BridgeSetup не реализован."); }

        public void AddJVMOption(string option) { throw new NotSupportedException("jni4net: BridgeSetup не реализован."); }
    }

    public static class Bridge
    {
        public static void CreateJVM(BridgeSetup setup) { throw new NotSupportedException("jni4net: запуск JVM не реализован."); }

        public static void RegisterAssembly(Assembly assembly) { throw new NotSupportedException("jni4net: регистрация сборки не реализована."); }
    }
}
