/*
 * Acts as the Java host of a Mule flow: builds a ProcessRequest through the JVM bridge, fills in
 * the assembly path, method name, logging flag and arguments, hands it to a new Router's Process
 * and prints the value it returns.
 */
using System;
using System.Linq;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;

namespace Examples
{
    public static partial class Program
    {
        /// <summary>Plays the Java host (a Mule flow): mule &lt;assembly path&gt; &lt;Namespace.Type.Method&gt; [name=value ...]</summary>
        static void mule(string[] args)
        {
            var jvm = JavaVM.Default;
            jvm.RegisterAssembly(typeof(Org.Mule.Api.Routing.Router).Assembly);
            var request = jvm.NewObject("org.mule.api.routing.ProcessRequest");
            jvm.Call(request, "setAssemblyPath", "(Ljava/lang/String;)V", args[0]);
            jvm.Call(request, "setMethodName", "(Ljava/lang/String;)V", args[1]);
            jvm.Call(request, "setLog", "(Z)V", true);
            // Each argument is split at its first '=' only, so "a=b=c" gives name "a" and value
            // "b=c". An argument without '=' throws at p[1], and a repeated name makes
            // ToDictionary throw.
            jvm.Call(request, "setMethodArguments", "(Ljava/util/Map;)V", args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => (object)p[1]));
            var result = jvm.Call(jvm.NewObject("org.mule.api.routing.Router"), "Process", "(Lorg/mule/api/routing/ProcessRequest;)Lsystem/Object;", request);
            Console.WriteLine(jvm.ValueOf((JniHandle)result));
        }
    }
}
