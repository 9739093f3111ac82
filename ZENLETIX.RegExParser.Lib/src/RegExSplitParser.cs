/*
 * Collects text in pieces and, on Parse, splits the whole buffer with Pattern, stores each piece
 * under a 1-based index, empties the buffer and raises the pieces to subscribers. It needs no
 * registration and runs whenever text is buffered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ZENLETIX.RegExParser.Lib.EventArguments;

namespace ZENLETIX.RegExParser.Lib
{
    public class RegExSplitParser
    {
        public event RegExGroupResultEventHandler OnRegExGroupResults;
        private Dictionary<ushort, string> RegExResults = null;
        private StringBuilder InputBuffer = null;
        public string Pattern { get; set; }
        /// <summary>
        /// Holds the number of pieces from the last completed Parse.
        /// </summary>
        public ushort Count { get; private set; }

        public RegExSplitParser()
        {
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
            if (InputBuffer.Length > 0)
            {
                RegExResults.Clear();

                var input = InputBuffer.ToString();
                // If Pattern is invalid, Split throws to the caller, the input is kept and no
                // results are raised.
                var items = Regex.Split(input, Pattern);
                if (items != null && items.Length > 0)
                    for (int i = 0; i < items.Length; i++)
                        RegExResults.Add((ushort)(i+1), items[i]);
                Count = (ushort)items.Length;

                InputBuffer = new StringBuilder();
                if (OnRegExGroupResults != null)
                    OnRegExGroupResults(this, new RegExGroupResultEventArgs(RegExResults));
            }
        }
    }
}
