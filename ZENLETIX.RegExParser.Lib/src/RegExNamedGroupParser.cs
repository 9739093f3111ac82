/*
 * Collects text in pieces and, on Parse, matches the single Pattern against the whole buffer and
 * reads out named groups. Each registered name's capture is stored under that name's index, the
 * buffer is emptied, and subscribers receive the values as an index-ordered array.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZENLETIX.RegExParser.Lib.EventArguments;

namespace ZENLETIX.RegExParser.Lib
{
    public class RegExNamedGroupParser
    {
        public event RegExGroupResultEventHandler OnRegExGroupResults;
        private Dictionary<ushort, string> RegExGroupNames = null;
        private Dictionary<ushort, string> RegExResults = null;
        private StringBuilder InputBuffer = null;
        public string Pattern { get; set; }

        public RegExNamedGroupParser()
        {
            RegExGroupNames = new Dictionary<ushort, string>();
            RegExResults = new Dictionary<ushort, string>();
            InputBuffer = new StringBuilder();
            Pattern = string.Empty;
        }
        public void InputAppend(string input)
        {
            InputBuffer.Append(input);
        }
        public void Parse()
        {
            // Both buffered text and at least one group name are needed; otherwise the call does
            // nothing and the text stays buffered.
            if (InputBuffer.Length > 0 && RegExGroupNames.Count > 0)
            {
                RegExResults.Clear();

                var input = InputBuffer.ToString();
                var match = Regex.Match(input, Pattern);
                // When the match fails no entries are added, so the event still fires but with an
                // empty payload; an empty capture or an empty name gives an empty string.
                if (match.Success)
                    foreach (var item in RegExGroupNames)
                        if (match.Groups[item.Value].Value.Length > 0 && item.Value.Length > 0)
                            RegExResults.Add(item.Key, match.Groups[item.Value].Value);
                        else
                            RegExResults.Add(item.Key, string.Empty);

                // An invalid pattern throws to the caller above, so the text is kept and only a
                // parse that ran consumes it.
                InputBuffer = new StringBuilder();
                if (OnRegExGroupResults != null)
                    OnRegExGroupResults(this, new RegExGroupResultEventArgs(RegExResults));
            }
        }
        /// <summary>
        /// A repeated index is ignored and the first name stays.
        /// </summary>
        public void AddGroupNames(ushort index, string groupName)
        {
            if (!RegExGroupNames.ContainsKey(index))
                RegExGroupNames.Add(index, groupName);
        }
    }
}
