/*
 * Checks the regex parser library through its result events. The parsers raise nothing while they
 * lack a pattern or group names, but they keep the text appended so far. The event args turn a
 * sparse map of keys to text into an array indexed by key.
 */
using System.Collections.Generic;
using ZENLETIX.RegExParser.Lib;
using ZENLETIX.RegExParser.Lib.EventArguments;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void ParsersKeepGatheringTextUntilTheyHaveAPatternOrGroupName()
        {
            var group = new RegExGroupParser();
            var named = new RegExNamedGroupParser { Pattern = "(?<x>b.)" };
            var results = new List<string[]>();
            group.OnRegExGroupResults += (sender, args) => results.Add(args.Payload);
            named.OnRegExGroupResults += (sender, args) => results.Add(args.Payload);

            group.InputAppend("ab");
            named.InputAppend("ab");
            group.Parse();
            named.Parse();
            Assert.Empty(results);

            // Now the gathered text is "abc", so the capture "bc" lands at index 1, the number
            // given with the pattern or group name, and index 0 is left empty.
            group.AddPattern(1, "(b.)");
            named.AddGroupNames(1, "x");
            group.InputAppend("c");
            named.InputAppend("c");
            group.Parse();
            named.Parse();
            Assert.Equal(new[] { new[] { "", "bc" }, new[] { "", "bc" } }, results);
        }

        [Fact]
        public void EventArgsPadKeysNotGivenWithEmptyStrings()
        {
            // Keys 1 and 3 give a four-slot array, with the unused slots 0 and 2 filled by empty
            // strings.
            var args = new RegExGroupResultEventArgs(new Dictionary<ushort, string> { { 3, "c" }, { 1, "a" } });
            Assert.Equal(new[] { "", "a", "", "c" }, args.Payload);
        }
    }
}
