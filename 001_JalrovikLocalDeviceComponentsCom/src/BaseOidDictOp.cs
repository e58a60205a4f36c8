/*
 * Declares an abstract operator base that adds no members to BaseOperator.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public abstract class BaseOidDictOp : BaseOperator
    {
    }
}
