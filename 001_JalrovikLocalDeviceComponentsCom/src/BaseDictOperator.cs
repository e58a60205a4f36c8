/*
 * Gives subclasses a lookup table from substrings to output values. GetValue takes the string the
 * base parser extracts and returns the value of the first table key that string contains. Failing
 * that, it returns defaultDictValue, or throws when no default was given. Subclasses fill dict in
 * their constructors.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public abstract class BaseDictOperator : BaseParseOperator
    {
        protected string defaultDictValue;
        /// <summary>
        /// Keys are searched for inside the extracted text, not compared whole; values are what
        /// GetValue returns.
        /// </summary>
        protected Dictionary<string, string> dict = new Dictionary<string, string>();

        protected BaseDictOperator(string startMarker, string defaultDictValue, string defaultValue = null)
            : base(startMarker, 0, defaultValue)
        {
            this.defaultDictValue = defaultDictValue;
        }

        protected BaseDictOperator(string startMarker)
            : this(startMarker, null, null)
        { }

        public override string GetValue(string response, int index)
        {
            string value = base.GetValue(response, index);

            if (value == null)
            {
                throw new CommandCodecException("Unexpected response from device.");
            }

            if (dict == null)
            {
                throw new CommandCodecException("Internal error.");
            }

            // Contains is an ordinal, case-sensitive substring test, so an extracted "OFF" matches
            // the OFF key and gives "Off"; if several keys occur in the value, whichever is
            // enumerated first wins.
            foreach (var key in dict)
            {
                if (value.Contains(key.Key))
                {
                    return key.Value;
                }
            }

            if (defaultDictValue != null)
            {
                return defaultDictValue;
            }

            throw new CommandCodecException("Unexpected response from device.");
        }
    }
}
