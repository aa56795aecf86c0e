/*
 * Loads two system descriptions from INI files and prints a gate on the first system with its
 * encoded password. It then builds a filter from the first system's gate to the second system's
 * gate, carrying every event of the first system that the second also lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IntCfg.Example
{
    public static class Example
    {
        // Usage: IntCfg.Example.exe FROM.ini FROM_GATE TO.ini TO_GATE PASSWORD FILTER_TYPE
        public static void Main(string[] args)
        {
            SysDesc from = Read(args[0]);
            SysDesc to = Read(args[2]);
            GateDesc gate = new GateDesc(from.sysGUID, args[1], args[4]);
            Console.WriteLine("Gate " + gate.gdGateName + " of " + gate.gdSysGUID + ", password: " + gate.EncodeGatePassword());
            // Arguments are read by position with no checks, so fewer than six throws
            // IndexOutOfRangeException and a non-integer filter type makes int.Parse throw
            // FormatException.
            FilterDesc filter = new FilterDesc(from.sysGUID, args[1], to.sysGUID, args[3], int.Parse(args[5]));
            // Events are added in the first system's order, and events that only the second system
            // lists are never added.
            for (int i = 0; i < from.sysEvents.Count; i++)
            {
                if (to.IsInEventList(from.sysEvents[i]))
                {
                    filter.AddEvent(from.sysEvents[i]);
                }
            }
            Console.WriteLine("Filter " + filter.fdFromGUID + "/" + filter.fdFromGate + " -> " + filter.fdToGUID + "/" + filter.fdToGate + ", type " + filter.fdFilterType + ", events: " + string.Join(", ", filter.fdEvents));
        }

        private static SysDesc Read(string fileName)
        {
            SysDesc sys = new SysDesc(fileName, new List<string>(File.ReadAllLines(fileName)));
            Console.WriteLine(sys.sysGUID + ": " + sys.sysName + " (" + sys.sysComment + "), events: " + string.Join(", ", sys.sysEvents));
            return sys;
        }
    }
}
