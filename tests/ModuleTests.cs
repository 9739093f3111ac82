/*
 * Starts each module through the example program's Create and Start, with the string parameters
 * set in join order. It then checks the outputs after each PARSE push, read in join order. The
 * tests also cover later pushes overwriting or blanking earlier results, an empty push, and a
 * pattern that is not valid.
 */
using System.Linq;
using Crestron.Logos.SplusObjects;
using Example;
using Xunit;

namespace Tests
{
    // Each module runs as the example program runs it: started with its parameters, then driven
    // through INPUT and PARSE.
    public class ModuleTests
    {
        /// <summary>
        /// Each change is a separate serial change on INPUT before one push, so a test can check
        /// that the module joins the changes it gathered.
        /// </summary>
        private static void Parse(SplusObject module, params string[] changes)
        {
            foreach (var change in changes)
                module.m_StringInputList[0].SetValue(change);
            module.m_DigitalInputList[0].Push();
        }

        private static string[] Serial(SplusObject module)
        {
            return module.m_StringOutputList.OrderBy(o => o.Key).Select(o => o.Value.ToString()).ToArray();
        }

        private static int[] Analog(SplusObject module)
        {
            return module.m_AnalogOutputList.OrderBy(o => o.Key).Select(o => (int)o.Value.Value).ToArray();
        }

        /// <summary>
        /// These modules have ten outputs, so expected values are padded with empty strings to ten;
        /// more than ten values would make Repeat throw.
        /// </summary>
        private static string[] Padded(params string[] values)
        {
            return values.Concat(Enumerable.Repeat("", 10 - values.Length)).ToArray();
        }

        [Fact]
        public void SplitParserJoinsChangesSplitsAndBlanksSlotsNoLongerFilled()
        {
            // The only parameter, ",", is the split pattern; "a,b" then ",c" gather as "a,b,c",
            // which gives three pieces and a count of 3.
            var module = Program.Start(Program.Create("001"), ",");
            Parse(module, "a,b", ",c");
            Assert.Equal(new[] { 3 }, Analog(module));
            Assert.Equal(Padded("a", "b", "c"), Serial(module));

            // Two pieces now, so the third output is blanked and the count drops to 2.
            Parse(module, "x,y");
            Assert.Equal(new[] { 2 }, Analog(module));
            Assert.Equal(Padded("x", "y"), Serial(module));
        }

        [Fact]
        public void PushWithNothingGatheredChangesNoOutput()
        {
            var module = Program.Start(Program.Create("001"), ",");
            Parse(module, "a,b");
            // A push with no new change leaves the previous outputs as they were.
            Parse(module);
            Assert.Equal(new[] { 2 }, Analog(module));
            Assert.Equal(Padded("a", "b"), Serial(module));
        }

        [Fact]
        public void InvalidSplitPatternRaisesNothingAndLeavesOutputsEmpty()
        {
            // "(" is not a valid regex, so the expected count is 0 and every output is empty.
            var module = Program.Start(Program.Create("001"), "(");
            Parse(module, "a(b");
            Assert.Equal(new[] { 0 }, Analog(module));
            Assert.Equal(Padded(), Serial(module));
        }

        [Fact]
        public void NamedGroupSerialParserSendsEachGroupToItsNamesOutputAndBlanksOnNoMatch()
        {
            // The pattern comes first, then one group name per output; "input" goes to the first
            // output and "power" to the second.
            var module = Program.Start(Program.Create("002"), @"PWR=(?<power>\w+);IN=(?<input>\w+)", "input", "power");
            Parse(module, "PWR=ON;", "IN=HDMI2");
            Assert.Equal(Padded("HDMI2", "ON"), Serial(module));

            Parse(module, "nothing to match");
            Assert.Equal(Padded(), Serial(module));
        }

        [Fact]
        public void SolneFenSendsEachPatternsFirstCaptureAsNumber()
        {
            // The capture "HDMI" has no digits, so its slot is expected to stay 0.
            var module = Program.Start(Program.Create("003"), @"VOL (\d+)", @"SRC (\w+)", @"BASS (\d+)");
            Parse(module, "VOL 35dB SRC HDMI BASS 7");
            Assert.Equal(new[] { 35, 0, 7, 0, 0, 0, 0, 0, 0, 0 }, Analog(module));

            // Patterns that no longer match fall back to 0.
            Parse(module, "VOL 40dB");
            Assert.Equal(new[] { 40, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Analog(module));
        }

        [Fact]
        public void ElleNoSendsEachPatternsFirstCaptureAsText()
        {
            var module = Program.Start(Program.Create("004"), @"VOL (\d+)", @"SRC (\w+)");
            Parse(module, "VOL 35dB SRC HDMI");
            Assert.Equal(Padded("35", "HDMI"), Serial(module));
        }

        [Fact]
        public void NamedGroupAnalogParserSendsEachGroupAsNumber()
        {
            // The names are in the order "hum", "temp", so the first output is 40 and the second
            // is 21.
            var module = Program.Start(Program.Create("006"), @"T=(?<temp>\d+);H=(?<hum>\d+)", "hum", "temp");
            Parse(module, "T=21;H=40");
            Assert.Equal(new[] { 40, 21, 0, 0, 0, 0, 0, 0, 0, 0 }, Analog(module));
        }
    }
}
