/*
 * Checks that every pv entry with a non-empty confirmation agrees with the dv entry for the same
 * cassette. dv entries with no pv counterpart are ignored.
 */
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
    public sealed class InputPaperConfirmationComparison : List<InputPaperConfirmation>
    {
        public static bool Compare(IList dv, IList pv)
        {
            var result = true;
            var dvList = new List<InputPaperConfirmation>();
            List<InputPaperConfirmation> pvList = new List<InputPaperConfirmation>();
            InputPaperConfirmation currentValue = new InputPaperConfirmation();

            // A null dv or pv makes this foreach throw NullReferenceException. An element of
            // another type fails the cast.
            foreach (InputPaperConfirmation value in dv)
            {
                dvList.Add(value);
            }
            
            foreach (InputPaperConfirmation value in pv)
            {
                pvList.Add(value);
            }

            // Entries with an empty confirmation are skipped. The pv cassette is uppercased and
            // its spaces become underscores before the exact match, so "Cassette 1" looks for
            // "CASSETTE_1". A missing dv entry or a different confirmation ends the loop with
            // false.
            for (var i = 0; i < pvList.Count; i++)
            {
                if (!string.IsNullOrEmpty(pvList[i].Paperconfirmation))
                {
                    currentValue = null;
                    currentValue = dvList.Find(p => p.Cassette.Equals(pvList[i].Cassette.ToUpper().Replace(" ", "_")));

                    if (currentValue is null)
                    {
                        result = false;
                        break;
                    }

                    if (!currentValue.Paperconfirmation.Equals(pvList[i].Paperconfirmation))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
