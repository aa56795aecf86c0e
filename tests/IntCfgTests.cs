/*
 * xUnit tests that pin down how SysDesc reads INI lines and how its event lookup matches, and that
 * GateDesc and FilterDesc give back the values they are handed.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace IntCfg.Tests
{
    public class IntCfgTests
    {
        [Fact]
        public void ReadsSystemFromIniFile()
        {
            string fileName = Path.Combine(Path.GetTempPath(), "Pump.ini");
            // Writes a real file in the temp folder, and the asserts show the GUID is the file
            // name without its extension and "Start =" becomes the event "Start".
            File.WriteAllLines(fileName, new[] { "[DEFINE]", "Name=Pump", "Comment=Main", "[EVENTS]", "Start =", "Stop =" });
            SysDesc sys = new SysDesc(fileName, new List<string>(File.ReadAllLines(fileName)));
            Assert.Equal("Pump", sys.sysGUID);
            Assert.Equal("Pump", sys.sysName);
            Assert.Equal("Main", sys.sysComment);
            Assert.Equal(new[] { "Start", "Stop" }, sys.sysEvents);
        }

        [Fact]
        public void SectionRulesDecideWhatIsReadAndListed()
        {
            // Only Name under [DEFINE] and keys under [EVENTS] count: the blank line and bare "="
            // add no event, a key without "=" is still kept, and Comment and Late under [OTHER]
            // are ignored.
            List<string> lines = new List<string> { "[DEFINE]", "Name=Pump", "[EVENTS]", "Start", "", "=", "Alarm[1] =", "[OTHER]", "Comment=Late", "Late" };
            SysDesc sys = new SysDesc("Pump.ini", lines);
            Assert.Equal("Pump", sys.sysName);
            Assert.Equal("", sys.sysComment);
            Assert.Equal(new[] { "Start", "Alarm[1]" }, sys.sysEvents);
        }

        [Fact]
        public void IsInEventListMatchesExactly()
        {
            SysDesc sys = new SysDesc("Tank.ini", new List<string> { "[EVENTS]", "Start =" });
            Assert.True(sys.IsInEventList("Start"));
            // Matching is exact and case-sensitive with no prefix match, and a system built from
            // no lines finds nothing.
            Assert.False(sys.IsInEventList("start"));
            Assert.False(sys.IsInEventList("Sta"));
            Assert.False(new SysDesc("Tank.ini", new List<string>()).IsInEventList("Start"));
        }

        [Fact]
        public void GateKeepsItsPassword()
        {
            Assert.Equal("secret", new GateDesc("Pump", "G1", "secret").EncodeGatePassword());
        }

        [Fact]
        public void FilterCollectsEventsAndType()
        {
            FilterDesc filter = new FilterDesc("Pump", "G1", "Tank", "G2", 1);
            filter.AddEvent("Start");
            // A later SetFilterType call replaces the type given to the constructor.
            filter.SetFilterType(2);
            Assert.Equal(new[] { "Start" }, filter.fdEvents);
            Assert.Equal(2, filter.fdFilterType);
        }
    }
}
