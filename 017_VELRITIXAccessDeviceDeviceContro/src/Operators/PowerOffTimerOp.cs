using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of power off timer
    /// </summary>
    class PowerOffTimerOp : TemplateIntOp
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public PowerOffTimerOp()
            : base((int)PropertyID.PROP_POWEROFFTIME, "kmOffModeTimer", 1)
        {
            Dictionary<int, string> valuesTable = new Dictionary<int, string>();

            valuesTable[1] = "1 hour";
            valuesTable[2] = "2 hours";
            valuesTable[3] = "3 hours";
            valuesTable[4] = "4 hours";
            valuesTable[5] = "5 hours";
            valuesTable[6] = "6 hours";
            // The table has no entries for 7, 8 or 10 to 11 hours, so device values outside these
            // keys have no display text.
            valuesTable[9] = "9 hours";
            valuesTable[12] = "12 hours";
            valuesTable[24] = "1 day";
            valuesTable[48] = "2 days";
            valuesTable[72] = "3 days";
            valuesTable[96] = "4 days";
            valuesTable[120] = "5 days";
            valuesTable[144] = "6 days";
            valuesTable[168] = "1 week";

            // This is a special value. It is mainly used when offline timeout value is set by internal
            // system command. It shows the timeout value is 20 minutes.
            valuesTable[276] = "20 minutes";

            setValuesTable(valuesTable);
        }

        #endregion
    }
}
