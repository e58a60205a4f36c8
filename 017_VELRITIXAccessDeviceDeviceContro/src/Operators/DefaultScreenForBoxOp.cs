/*
 * Passes fixed constructor arguments, including the key kmDefaultAgentBoxKey, to
 * TemplateIntAutoLoadOp and adds no behaviour.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    internal class DefaultScreenForBoxOp : TemplateIntAutoLoadOp
    {
        public DefaultScreenForBoxOp()
            : base(5162, "kmDefaultAgentBoxKey", 1, 2104442)
        {
        }
    }
}
