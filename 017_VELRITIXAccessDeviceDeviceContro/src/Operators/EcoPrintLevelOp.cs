/*
 * Exposes property 5141 through TemplateIntOp with key kcprtMarkerEcoprintLevel2 and argument 1.
 */
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// エコ印刷レベル設定のオペレータクラス
    /// </summary>
    public class EcoPrintLevelOp : TemplateIntOp
    {
        public EcoPrintLevelOp() : 
            base(5141, "kcprtMarkerEcoprintLevel2", 1)
        { }
    }
}
