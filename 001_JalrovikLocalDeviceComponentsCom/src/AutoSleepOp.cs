/*
 * Reads POWERSAVE from the PJL INFO VARIABLES reply and maps text containing OFF or ON to Off or
 * On; any other text also yields On, the default given to the base.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    /// <summary>
    /// OnOffOp but with different command
    /// </summary>
    public class AutoSleepOp : BaseDictOperator
    {
        public AutoSleepOp()
            : base("POWERSAVE", "On")
        {
            dict["OFF"] = "Off";
            dict["ON"] = "On";
        }

        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO VARIABLES";
        }
    }
}
