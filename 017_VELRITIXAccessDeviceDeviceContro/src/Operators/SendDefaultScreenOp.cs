using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of Send default screen
    /// </summary>
    public class SendDefaultScreenOp : TemplateIntOp
    {
        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public SendDefaultScreenOp()
            : base((int)PropertyID.PROP_SEND_ADDRESSKIND_FUNCTIONDEFAULT, "kmscnDefaultDestination", 3)
        {
            // Device code 1 has no entry in this table.
            var valuesTable = new Dictionary<int, string>();

            // Destination
            valuesTable.Add(2, "Destination");

            // Address Book
            valuesTable.Add(3, "Address Book");

            // Ext Address Book
            valuesTable.Add(4, "Ext Address Book");

            // One Touch Key
            valuesTable.Add(5, "One Touch Key");

            setValuesTable(valuesTable);
        }
        #endregion
    }
}
