/*
 * Calls DorreFen.Init, gets a logger for Program, then writes four entries at different levels,
 * each tagged with a user; the error entry also carries an exception.
 */
using System;

namespace DorreFen.Example
{
    class Program
    {
        static void Main()
        {
            DorreFen.Init();
            DorreFen log = DorreFen.getDorreFen(typeof(Program));
            log.Info("alice", "signed in");
            log.Debug("bob", "opened the monthly report");
            log.Warn("alice", "quota almost used up");
            log.Error("bob", "could not save the report", new InvalidOperationException("disk full"));
        }
    }
}
