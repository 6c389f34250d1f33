/*
 * Drives the router from the Java side through JavaVM calls and checks what it returns or throws.
 * The static constructor registers the router and Mule assemblies before any test runs. Request
 * then builds a ProcessRequest through JNI setter signatures that point at RouterTarget by this
 * test assembly's file path and the method's full name. Process calls the router's Process and
 * unwraps the returned handle with ValueOf. The tests cover binding arguments by name, sharing a
 * singleton target, and failures arriving as JavaThrowable with the .NET exception inside.
 */
using System;
using System.Collections.Generic;
using net.sf.jni4net.jni;
using net.sf.jni4net.utils;
using Xunit;

namespace Tests
{
    /// <summary>What the router invokes in these tests; it loads this test assembly by its path.</summary>
    public class RouterTarget
    {
        /// <summary>
        /// Per-instance counter: the value Count returns shows whether the router reused an
        /// instance (2 or more) or made a new one (1).
        /// </summary>
        private int calls;

        public int Add(int a, int b) { return a + b; }

        public int Count() { return ++calls; }

        public static string Fail(string reason) { throw new InvalidOperationException(reason); }
    }

    /// <summary>The tests play the Java side (a Mule flow) through the jni4net stand-in.</summary>
    public class MuleRouterTests
    {
        private static readonly JavaVM Jvm = JavaVM.Default;

        static MuleRouterTests()
        {
            Jvm.RegisterAssembly(typeof(Org.Mule.Api.Routing.Router).Assembly);
            Jvm.RegisterAssembly(typeof(org.mule.api.MuleMessage).Assembly);
        }

        private static JniHandle Request(string method, Dictionary<string, object> arguments, bool singleton = false)
        {
            var request = Jvm.NewObject("org.mule.api.routing.ProcessRequest");
            Jvm.Call(request, "setAssemblyPath", "(Ljava/lang/String;)V", typeof(RouterTarget).Assembly.Location);
            // The method is named by the target type's full name, a dot, then the method name, for
            // example Tests.RouterTarget.Add.
            Jvm.Call(request, "setMethodName", "(Ljava/lang/String;)V", typeof(RouterTarget).FullName + "." + method);
            // Keys are parameter names, so the order of the map's entries does not matter.
            Jvm.Call(request, "setMethodArguments", "(Ljava/util/Map;)V", arguments);
            Jvm.Call(request, "setIsSingleton", "(Z)V", singleton);
            return request;
        }

        private static object Process(JniHandle router, JniHandle request)
        {
            return Jvm.ValueOf((JniHandle)Jvm.Call(router, "Process", "(Lorg/mule/api/routing/ProcessRequest;)Lsystem/Object;", request));
        }

        [Fact]
        public void ProcessInvokesTheNamedMethodWithArgumentsBoundByName()
        {
            // b comes first and a is the string "2", so the expected 7 (2 + 5) needs binding by
            // name and converting the string to an int.
            var request = Request("Add", new Dictionary<string, object> { { "b", 5 }, { "a", "2" } });
            Assert.Equal(7, Process(Jvm.NewObject("org.mule.api.routing.Router"), request));
            // The result is also kept on the request object and read back with getResult.
            Assert.Equal(7, Jvm.ValueOf((JniHandle)Jvm.Call(request, "getResult", "()Lsystem/Object;")));
        }

        [Fact]
        public void SingletonRequestsShareOneInstanceOthersGetANewOne()
        {
            var router = Jvm.NewObject("org.mule.api.routing.Router");
            var none = new Dictionary<string, object>();
            Assert.Equal(1, Process(router, Request("Count", none, true)));
            // A singleton request on a second router still gets 2, so the singleton instance is
            // shared beyond one router object.
            Assert.Equal(2, Process(Jvm.NewObject("org.mule.api.routing.Router"), Request("Count", none, true)));
            // Without the singleton flag each call gets a fresh RouterTarget, so the counter
            // starts at 1 again on every call.
            Assert.Equal(1, Process(router, Request("Count", none)));
            Assert.Equal(1, Process(router, Request("Count", none)));
        }

        [Fact]
        public void FailuresComeBackToJavaAsPendingExceptions()
        {
            var router = Jvm.NewObject("org.mule.api.routing.Router");
            // Fail is static and throws; the exception reaches the caller as JavaThrowable, with
            // the original InvalidOperationException as its InnerException.
            var thrown = Assert.Throws<JavaThrowable>(() => Process(router, Request("Fail", new Dictionary<string, object> { { "reason", "no paper" } })));
            Assert.Equal("no paper", Assert.IsType<InvalidOperationException>(thrown.InnerException).Message);
            thrown = Assert.Throws<JavaThrowable>(() => Process(router, Request("Missing", new Dictionary<string, object>())));
            Assert.IsType<MissingMethodException>(thrown.InnerException);
            // Add without its argument b binds no overload either.
            thrown = Assert.Throws<JavaThrowable>(() => Process(router, Request("Add", new Dictionary<string, object> { { "a", 1 } })));
            Assert.IsType<MissingMethodException>(thrown.InnerException);
            // A router handed where the request is expected is refused, not crashed on.
            Assert.IsType<InvalidCastException>(Assert.Throws<JavaThrowable>(() => Process(router, router)).InnerException);
        }

        [Fact]
        public void MuleMessageClassIsTheRegisteredJavaClass()
        {
            Assert.Equal("org.mule.api.MuleMessage", org.mule.api.MuleMessage_._class.getName());
        }
    }
}
