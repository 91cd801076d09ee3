/*
 * Starts stubs/phone.py under python3 in the test root and collects every line it prints. Tests
 * can parse the lines prefixed "RECV " as JSON messages or write commands to its input. Output
 * arrives on a process thread, so the list is locked on each add and copied for each reader.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Nodes;

namespace SmartCastStudio.Tests
{
    /// <summary>
    /// A running stubs/phone.py: its output lines, and its typed commands.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        private readonly Process process;
        private readonly List<string> lines = new List<string>();

        public Phone(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("python3", "stubs/phone.py " + arguments)
            {
                WorkingDirectory = TestEnvironment.Root,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            process = Process.Start(info);
            // A null Data marks the end of the output stream and is not stored.
            process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
        }

        public string[] Lines()
        {
            lock (lines) return lines.ToArray();
        }

        /// <summary>The JSON messages the phone received.</summary>
        public JsonObject[] Received()
        {
            // Substring(5) drops the "RECV " prefix. A line that is not valid JSON, or not an
            // object, throws here.
            return Lines().Where(l => l.StartsWith("RECV ")).Select(l => (JsonObject)JsonNode.Parse(l.Substring(5))).ToArray();
        }

        public JsonObject[] Received(string type)
        {
            return Received().Where(m => (string)m["type"] == type).ToArray();
        }

        public void WaitFor(string line, int seconds = 20)
        {
            // Matches by prefix; the default wait is 20 seconds.
            TestEnvironment.WaitUntil(() => Lines().Any(l => l.StartsWith(line)), "phone line " + line, seconds);
        }

        public void Type(string command)
        {
            process.StandardInput.WriteLine(command);
            // Flushing sends the command at once instead of leaving it in the writer's buffer.
            process.StandardInput.Flush();
        }

        public void Dispose()
        {
            if (!process.HasExited)
            {
                Type("quit");
                // Asks the script to quit, and kills it if it has not exited within 5 seconds.
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                }
            }
        }
    }
}
