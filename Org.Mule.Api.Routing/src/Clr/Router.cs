using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using com.aldalin.brasalor.Commons.Logging;

namespace Org.Mule.Api.Routing
{
    /// <summary>
    /// Invokes the .NET method that a request names: loads the assembly (by path, else by name), finds the type and
    /// method from the full method name, binds the arguments to the parameters by name and returns the result.
    /// </summary>
    public class Router
    {
        private static readonly ConcurrentDictionary<Type, object> Singletons = new ConcurrentDictionary<Type, object>();

        public object Process(ProcessRequest request)
        {
            var assembly = string.IsNullOrEmpty(request.AssemblyPath) ? Assembly.Load(request.AssemblyName) : Assembly.LoadFrom(request.AssemblyPath);
            var split = request.MethodName.LastIndexOf('.');
            if (split <= 0) throw new ArgumentException("The method name '" + request.MethodName + "' is not Namespace.Type.Method.");
            var type = assembly.GetType(request.MethodName.Substring(0, split), true);
            var name = request.MethodName.Substring(split + 1);
            var arguments = request.MethodArguments;
            // Of the overloads, the one with the most parameters that the arguments all give.
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == name)
                .OrderByDescending(m => m.GetParameters().Length)
                .FirstOrDefault(m => m.GetParameters().All(p => p.IsOptional || Has(arguments, p.Name)));
            if (method == null) throw new MissingMethodException(type.FullName, name);
            var values = method.GetParameters().Select(p => Has(arguments, p.Name) ? ConvertArgument(arguments.get((java.lang.String)p.Name), p.ParameterType) : p.DefaultValue).ToArray();
            var instance = method.IsStatic ? null : request.IsSingleton ? Singletons.GetOrAdd(type, Activator.CreateInstance) : Activator.CreateInstance(type);
            if (request.Log) Log.Trace("Router: {0} ({1}) with {2} argument(s)", request.MethodName, assembly.FullName, values.Length);
            try
            {
                request.Result = method.Invoke(instance, values);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return request.Result;
        }

        private static bool Has(java.util.Map arguments, string name)
        {
            return arguments != null && arguments.containsKey((java.lang.String)name);
        }

        /// <summary>A Java value for a parameter: as it is when it fits, else its text converted to the parameter's type.</summary>
        private static object ConvertArgument(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            var text = value.ToString();
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(object)) return text;
            return target.IsEnum ? Enum.Parse(target, text, true) : Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }
    }
}
