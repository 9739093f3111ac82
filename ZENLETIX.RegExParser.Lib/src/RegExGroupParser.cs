/*
 * Collects text in pieces and, on Parse, runs every stored pattern against the whole buffered
 * text, keeping the first capture group of each. Results are keyed by the pattern's index, the
 * buffer is emptied, and subscribers receive them as an index-ordered array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZENLETIX.RegExParser.Lib.EventArguments;

namespace ZENLETIX.RegExParser.Lib
{
    public class RegExGroupParser
    {
        public event RegExGroupResultEventHandler OnRegExGroupResults;
        private Dictionary<ushort, string> RegExPatterns = null;
        private Dictionary<ushort, string> RegExResults = null;
        private StringBuilder InputBuffer = null;

        public RegExGroupParser()
        {
            RegExPatterns = new Dictionary<ushort, string>();
            RegExResults = new Dictionary<ushort, string>();
            InputBuffer = new StringBuilder();
        }
        public void InputAppend(string input)
        {
            InputBuffer.Append(input);
        }
        public void Parse()
        {
            // Without buffered text and at least one pattern the call does nothing and any text
            // stays buffered.
            if (InputBuffer.Length > 0 && RegExPatterns.Count > 0)
            {
                // Results from a previous parse are dropped so each event carries only this run's
                // matches.
                RegExResults.Clear();

                var input = InputBuffer.ToString();
                foreach (var item in RegExPatterns)
                {
                    // A pattern that throws aborts the parse: the exception reaches the caller,
                    // the input is kept and no results are raised.
                    var match = Regex.Match(input, item.Value);
                    // A failed match still adds an entry, so every pattern index appears in the
                    // payload; group 1 is read, not the whole match in group 0.
                    if (match.Success && match.Groups.Count > 0)
                        RegExResults.Add(item.Key, match.Groups[1].Value);
                    else
                        RegExResults.Add(item.Key, string.Empty);
                }

                InputBuffer = new StringBuilder();
                if (OnRegExGroupResults != null)
                    OnRegExGroupResults(this, new RegExGroupResultEventArgs(RegExResults));
            }
        }
        /// <summary>
        /// A repeated index is ignored and the first pattern stays.
        /// </summary>
        public void AddPattern(ushort index, string pattern)
        {
            if (!RegExPatterns.ContainsKey(index))
                RegExPatterns.Add(index, pattern);
        }
    }
}
