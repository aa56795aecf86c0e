/*
 * Parses a system's description text, given as a list of lines with bracketed section headers,
 * into a SysDesc holding an identifier taken from the file name, a name, a comment and a list of
 * events. Plain holders describe a gate (system GUID, name, password) and a filter linking one
 * system's gate to another's, with an integer type and its own event list. All parsing happens in
 * one pass inside the SysDesc constructor, and IsInEventList then searches its result.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic;
using System.Drawing.Design;

namespace IntCfg
{
    public class SysDesc
    {
        public List<string> sysEvents;
        public string sysGUID = "";
        public string sysName = "";
        public string sysComment = "";

        public SysDesc(string fileName, List<string> initialDesc)
        {
            this.sysEvents = new List<string>();
            this.sysGUID = Path.GetFileName(fileName);
            // Cuts the last four characters, so "pump.cfg" gives "pump"; a file name shorter than
            // four characters makes Remove throw.
            this.sysGUID = this.sysGUID.Remove(this.sysGUID.Length - 4);
            bool inDefine = false;
            bool inEvents = false;
            string line;
            for (int i = 0; i < initialDesc.Count; i++)
            {
                line = initialDesc[i];
                if (line != "")
                {
                    if (line == "[DEFINE]")
                    {
                        inDefine = true;
                    }
                    // Any line containing "[" anywhere, other than "[DEFINE]", closes the define
                    // section, whereas the events check below also needs "[" at the start.
                    if (line.Contains("[") && line != "[DEFINE]")
                    {
                        inDefine = false;
                    }
                    if (inDefine)
                    {
                        if (line.Contains("Name="))
                        {
                            // Removes the first five characters, which is the "Name=" prefix when
                            // the line begins with it, so "Name=Pump" gives "Pump".
                            this.sysName = line.Remove(0, 5);
                        }
                        if (line.Contains("Comment="))
                        {
                            this.sysComment = line.Remove(0, 8);
                        }
                    }
                    if (line == "[EVENTS]")
                    {
                        inEvents = true;
                    }
                    if ((line.Contains("[") && line != "[EVENTS]") && (line[0] == '['))
                    {
                        inEvents = false;
                    }
                    // Only lines inside [EVENTS] that are not headers starting with "[" are
                    // collected.
                    if (inEvents && !(line.Contains("[") && (line != "") && (line[0] == '[')))
                    {
                        if (line.Contains("="))
                        {
                            // For lines with "=", the last character is dropped and the rest
                            // trimmed, so "Start =" becomes "Start"; a bare "=" ends up empty and
                            // is skipped.
                            line = line.Remove(line.Length - 1);
                            line = line.Trim();
                        }
                        if (line != "")
                        {
                            this.sysEvents.Add(line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Case-sensitive exact match by linear scan; returns false when no events were parsed.
        /// </summary>
        public bool IsInEventList(string AEvent)
        {
            bool found = false;
            for (int i = 0; i < this.sysEvents.Count; i++)
            {
                if (this.sysEvents[i] == AEvent)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }
    }

    public class GateDesc
    {
        public string gdSysGUID = "";
        public string gdGateName = "";
        public string gdGatePassword = "";

        public GateDesc(string AGUID, string AGateName, string AGatePassword)
        {
            this.gdSysGUID = AGUID;
            this.gdGateName = AGateName;
            this.gdGatePassword = AGatePassword;
        }

        public string EncodeGatePassword()
        {
            // Returns the stored password as given.
            return this.gdGatePassword;
        }

    }

    public class FilterDesc
    {
        public string fdFromGUID;
        public string fdFromGate;
        public string fdToGUID;
        public string fdToGate;
        public int fdFilterType;
        public List<string> fdEvents;

        public FilterDesc(string AFromGUID, string AFromGate, string AToGUID, string AToGate, int AFilterType)
        {
            this.fdFromGUID = AFromGUID;
            this.fdFromGate = AFromGate;
            this.fdToGUID = AToGUID;
            this.fdToGate = AToGate;
            this.fdFilterType = AFilterType;
            this.fdEvents = new List<string>();
        }

        /// <summary>
        /// Appends without checking for duplicates; the list starts empty in the constructor.
        /// </summary>
        public void AddEvent(string AEvent)
        {
            this.fdEvents.Add(AEvent);
        }

        public void SetFilterType(int AFilterType)
        {
            // Overwrites the type passed to the constructor.
            this.fdFilterType = AFilterType;
        }
    }

}
