/*
 * Wraps parser results as an event payload, turning a key-to-text map into a string array in which
 * each key becomes the array index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZENLETIX.RegExParser.Lib.EventArguments
{
    public delegate void RegExGroupResultEventHandler(object sender, RegExGroupResultEventArgs args);

    public class RegExGroupResultEventArgs : EventArgs
    {
        public string[] Payload { get; private set; }

        public RegExGroupResultEventArgs()
        {
            Payload = new List<string>().ToArray();
        }
        public RegExGroupResultEventArgs(Dictionary<ushort, string> data)
        {
            var payload = new List<string>();
            foreach (var item in data)
            {
                // Grows the list with empty strings until the key fits, so unset indices stay
                // empty: {2:"x", 0:"y"} yields ["y", "", "x"].
                while (payload.Count < item.Key + 1)
                    payload.Insert(payload.Count, string.Empty);
                payload[item.Key] = item.Value;
            }
            Payload = payload.ToArray();
        }
    }
}
