/*
 * Gives the test run its own folders before any test code runs and offers helpers shared by the
 * tests. The module initializer makes a temp folder named for the process id and points
 * XDG_CONFIG_HOME and SMARTCAST_ADB_DIR inside it. It also walks up from the test assembly's
 * folder to the first one holding SmartCastStudio.csproj and keeps that folder as Root. WaitUntil
 * polls a condition against a deadline. Run starts an external command and returns its standard
 * output. Field and Call read fields and invoke methods by name through reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The C# compiler recognises the module-initializer attribute by its full name, so declaring
    /// it here is enough for Init to run when the assembly loads.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// Gives the whole test run its own application-data folder, set before the program's settings
    /// are first read, and helpers shared by the tests.
    /// </summary>
    static class TestEnvironment
    {
        public static string Root { get; private set; }
        public static string Temp { get; private set; }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init()
        {
            // The process id keeps test runs that happen at the same time in separate folders.
            Temp = Path.Combine(Path.GetTempPath(), "smartcast-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Temp);
            // On Linux, .NET resolves the application-data folder from XDG_CONFIG_HOME, so this
            // must be set before the settings are first read.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Temp, "config"));
            Environment.SetEnvironmentVariable("SMARTCAST_ADB_DIR", Path.Combine(Temp, "adb"));
            string dir = Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location);
            // If no ancestor holds the project file, dir becomes null above the root and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "SmartCastStudio.csproj")))
            {
                // Trimming a trailing slash makes GetDirectoryName go up one level instead of only
                // dropping the slash.
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            Root = dir;
        }

        public static void WaitUntil(Func<bool> condition, string what, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is tested before the deadline, so it is evaluated at least once even
            // when seconds is zero.
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("waited " + seconds + " s for " + what);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs a command of this machine (xdotool for real X input, xprop) and returns its output.
        /// </summary>
        public static string Run(string file, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
            // Standard error is not redirected.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public static T Field<T>(object target, string name)
        {
            // GetField finds instance and static fields of any visibility on the runtime type, but
            // not private fields declared by a base class. A wrong name gives null and a
            // NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        public static void Call(object target, string name, params object[] args)
        {
            // Static methods are not searched. Overloads sharing the name make GetMethod throw
            // AmbiguousMatchException.
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }
    }
}
