/*
 * Checks what DorreFen writes to the console through xUnit: Capture sends Console.Out to a buffer
 * and trims each line's prefix, the first test covers every level with and without an exception,
 * and the second resets log4net and reruns Init from two working directories.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using log4net;
using Xunit;

namespace DorreFen.Tests
{
    public class DorreFenTests
    {
        static string Capture(Action<DorreFen> write)
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            write(new DorreFen(typeof(DorreFenTests)));
            // Each prefixed line loses its first two space-separated fields and the logger name
            // but keeps the level, so "a b INFO  DorreFen.Tests.DorreFenTests [carol] x" becomes
            // "INFO [carol] x"; exception lines lack the prefix and stay unchanged.
            return Regex.Replace(output.ToString(), @"^\S+ \S+ (\w+) +DorreFen\.Tests\.DorreFenTests ", "$1 ", RegexOptions.Multiline);
        }

        [Fact]
        public void WritesEachLevelWithLoggerUserAndException()
        {
            Exception ex = new InvalidOperationException("boom");
            string output = Capture(log =>
            {
                log.Debug("alice", "1");
                log.Debug("bob", "2", ex);
                log.Info("alice", "3");
                log.Info("bob", "4", ex);
                log.Warn("alice", "5");
                log.Warn("bob", "6", ex);
                log.Error("alice", "7");
                log.Error("bob", "8", ex);
                log.Fatal("alice", "9");
                log.Fatal("bob", "10", ex);
            });
            string boom = "System.InvalidOperationException: boom\n";
            // Each exception appears after its entry as type and message on a line of its own.
            Assert.Equal("DEBUG [alice] 1\nDEBUG [bob] 2\n" + boom + "INFO [alice] 3\nINFO [bob] 4\n" + boom
                + "WARN [alice] 5\nWARN [bob] 6\n" + boom + "ERROR [alice] 7\nERROR [bob] 8\n" + boom
                + "FATAL [alice] 9\nFATAL [bob] 10\n" + boom, output);
        }

        [Fact]
        public void ConfiguresItselfOrThroughInitFromTheWorkingDirectory()
        {
            // A logger made without calling Init still writes output.
            Assert.NotEqual("", Capture(log => log.Info("carol", "before Init")));
            string dir = Directory.GetCurrentDirectory();
            // After the reset, Init run from the temp directory leaves the output empty, while
            // Init from the original directory brings it back.
            LogManager.ResetConfiguration();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            DorreFen.Init();
            Assert.Equal("", Capture(log => log.Info("carol", "lost")));
            Directory.SetCurrentDirectory(dir);
            DorreFen.Init();
            Assert.Equal("INFO [carol] found\n", Capture(log => log.Info("carol", "found")));
        }
    }
}
