using System;
using System.Linq;
using System.Reflection;

namespace Examples
{
    /// <summary>
    /// Plays the host or caller of each part. The first argument names the part's command: a static
    /// method of this class with that name (each part's method stands in a file of its own).
    /// </summary>
    public static partial class Program
    {
        public static int Main(string[] args)
        {
            var commands = typeof(Program).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string[]))
                .ToDictionary(m => m.Name.ToLowerInvariant());
            if (args.Length == 0 || !commands.TryGetValue(args[0].ToLowerInvariant(), out var command))
            {
                Console.Error.WriteLine("usage: Examples.exe <" + string.Join("|", commands.Keys.OrderBy(k => k)) + "> [arguments]");
                return 2;
            }
            try
            {
                command.Invoke(null, new object[] { args.Skip(1).ToArray() });
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }
    }
}
