/*
 * Reads the KASSETNUM entry from the reply to a PJL INFO KVARIABLES query, relying on the parsing
 * inherited from BaseParseOperator.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class AssetNumberOp : BaseParseOperator
    {
        public AssetNumberOp()
            : base("KASSETNUM", 11, "") {
            leftDeltaSkip = 1;
        }

        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO KVARIABLES";
        }

    }
}
