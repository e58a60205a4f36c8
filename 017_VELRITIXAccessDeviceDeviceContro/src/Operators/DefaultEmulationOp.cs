/*
 * Exposes property 5651 through TemplateIntOp with key prtChannelDefaultPageDescLangIndex and
 * argument 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// プリントランゲージのオペレータクラス
    /// </summary>
    public class DefaultEmulationOp : TemplateIntOp
    {
        public DefaultEmulationOp() : base(5651, "prtChannelDefaultPageDescLangIndex", 1)
        {
        }
    }
}
