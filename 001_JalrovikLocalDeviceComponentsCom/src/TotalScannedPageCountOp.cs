/*
 * Queries the counter object that follows a fixed enterprise OID to get the scanned page count.
 * The inherited BaseCounterOp parses the reply.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class TotalScannedPageCountOp : BaseCounterOp
    {
        public override string GetCommand(string initResponse)
        {
            return "@PJL KGETNEXTOBJ OBJ=\"#1.3.6.1.4.1.1347.46.10.1.1.5\"";
        }    

    }
}
