/*
 * Maps the KBUZZER value of a PJL INFO KVARIABLES reply to On or Off; no default is given, so any
 * other text throws.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class BuzzerOp : BaseDictOperator
    {
        public BuzzerOp()
            : base("KBUZZER")
        {
            dict["OFF"] = "Off";
            dict["ON"] = "On";
        }

        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO KVARIABLES";
        }
    }
}
