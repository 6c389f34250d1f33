namespace Org.Mule.Api.Routing
{
    /// <summary>
    /// One call that a Mule flow asks the router to make: which assembly and method, its arguments by parameter
    /// name, and the flow's property maps, which are carried for the invoked code.
    /// </summary>
    public class ProcessRequest
    {
        public string AssemblyName { get; set; }
        public string AssemblyPath { get; set; }

        /// <summary>The method's full name: Namespace.Type.Method.</summary>
        public string MethodName { get; set; }

        public bool Log { get; set; }
        public bool FullTrust { get; set; }
        public bool IsSingleton { get; set; }
        public bool NotifyEvents { get; set; }
        public java.util.Map MethodArguments { get; set; }
        public java.util.Map InboundProperties { get; set; }
        public java.util.Map SessionProperties { get; set; }
        public java.util.Map OutboundProperties { get; set; }
        public java.util.Map InvocationProperties { get; set; }
        public object Result { get; set; }
    }
}
