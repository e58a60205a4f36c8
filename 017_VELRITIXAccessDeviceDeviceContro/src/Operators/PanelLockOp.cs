using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator to acquire the setting of Panel Lock.
    /// </summary>
    public class PanelLockOp : TemplateIntAutoLoadOp
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PanelLockOp()
            : base((int)PropertyID.PROP_PANEL_LCK, "kmConsoleDisableEx", 1, (int)DeviceSupportID.CONSOLE_DISABLE_EX)
        {
            // Two names map to 1, so setting either one works, but reading 1 back can only produce
            // one of them.
            valuesMap = new Dictionary<string, int>();
            valuesMap.Add("Partial Lock", 1);
            valuesMap.Add("Partial lock 1", 1);
            valuesMap.Add("Unlock", 3);
            valuesMap.Add("Lock", 4);
            valuesMap.Add("Partial lock 2", 5);    // Partial lock2 status Only use at ConsoleDisable 
            valuesMap.Add("Partial lock 3", 6);    // Partial lock3 status Only use at ConsoleDisable 
        }

        #region Method init
        /// <summary>
        /// Change access OIDs by logicType.
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <param name="propID">propID</param>
        /// <returns>Processing results</returns>
        public override int init(string modelName, int propID)
        {
            int ret = base.init(modelName, propID);
            // logicType 1 devices use the standard console-disable key instead of the extended
            // one.
            if (logicType == 1)
            {
                this.SetKey("prtConsoleDisable");
            }
            return ret;
        }
        #endregion
    }
}
