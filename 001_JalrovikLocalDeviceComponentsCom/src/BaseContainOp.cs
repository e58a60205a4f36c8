/*
 * Maps a multi-line reply to presentValue if any line starts with one of the semicolon-separated
 * markers a subclass supplies, and to notPresentValue otherwise.
 */
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public abstract class BaseContainOp : BaseOperator
    {
        private const string MARKER_SEPARATOR = ";";

        protected string startMarker;
        protected string presentValue;
        protected string notPresentValue;

        protected BaseContainOp(string startMarker, string presentValue, string notPresentValue)
        {
            this.startMarker = startMarker;
            this.presentValue = presentValue;
            this.notPresentValue = notPresentValue;
        }

        public override string GetValue(string response, int index)
        {
            var responses = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Empty marker entries are dropped, so a trailing semicolon adds no marker. A null
            // startMarker instead becomes one empty marker, which every line starts with, so any
            // reply with a non-empty line gives presentValue.
            var markers = startMarker != null
                ? startMarker.Split(new string[] { MARKER_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries)
                : new string[] { "" };

            foreach (var res in responses)
            {
                foreach (var marker in markers)
                {
                    if (res.StartsWith(marker))
                    {
                        return presentValue;
                    }
                }
            }
            return notPresentValue;
        }
    }
}
