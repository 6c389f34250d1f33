// Stand-in for jni4net's Bridge and BridgeSetup: the members that BridgeManager (CryptoCore) calls to start the JVM
// and register a proxy assembly. No JVM is started: CreateJVM takes the stand-in JavaVM (the process's one)
// and keeps the setup it is given; RegisterAssembly registers the assembly's proxies on it, once a JVM exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using net.sf.jni4net.jni;

namespace net.sf.jni4net
{
    /// <summary>How the JVM is to be started: its home, class path and options.</summary>
    public class BridgeSetup
    {
        public BridgeSetup(bool verbose)
        {
            Verbose = verbose;
        }

        public bool Verbose { get; set; }

        public bool BindStatic { get; set; }

        public string JavaHome { get; set; }

        public List<string> JarsClassPath { get; } = new List<string>();

        public List<string> JVMOptions { get; } = new List<string>();

        /// <summary>Adds every jar file of the folder to the class path (the folder must exist).</summary>
        public void AddAllJarsClassPath(string folder)
        {
            JarsClassPath.AddRange(Directory.GetFiles(folder, "*.jar"));
        }

        public void AddJVMOption(string option)
        {
            JVMOptions.Add(option);
        }
    }

    public static class Bridge
    {
        private static readonly object Sync = new object();

        /// <summary>The setup the JVM was created with; null while there is none.</summary>
        public static BridgeSetup Setup { get; private set; }

        /// <summary>Creates the process's JVM; jni4net allows one per process.</summary>
        public static JNIEnv CreateJVM(BridgeSetup setup)
        {
            if (setup == null) throw new ArgumentNullException(nameof(setup));
            lock (Sync)
            {
                if (Setup != null) throw new InvalidOperationException("jni4net: JVM уже создана в этом процессе.");
                Setup = setup;
                return JavaVM.Default.Env;
            }
        }

        /// <summary>Registers the assembly's proxies with the JVM.</summary>
        public static void RegisterAssembly(Assembly assembly)
        {
            if (Setup == null) throw new InvalidOperationException("jni4net: JVM не создана, вызовите Bridge.CreateJVM.");
            JavaVM.Default.RegisterAssembly(assembly);
        }
    }
}
