/*
 * Sums the integer values of all replies in a batch and returns the total as text; a batch with no
 * replies gives "0".
 */
using System;

namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public abstract class BaseCounterOp : BaseOperator
    {
        public override string GetValue(string response, int index)
        {
            var total = 0;

            var responses = SeparateResponses(response);

            foreach (var res in responses)
            {
                int ec = 0, dLvl = 0;
                string val = "", oid = "";

                SplitResponse(res, ref ec, ref dLvl, ref val, ref oid);

                // A reply with no value aborts the whole sum with UnexpectedResponseException, and
                // a non-numeric value makes Int32.Parse throw.
                if (String.IsNullOrEmpty(val))
                {
                    throw new UnexpectedResponseException(CleanUpResponse(res));
                }
                total += Int32.Parse(val);
            }
            return total.ToString();
        }
    }
}
