/*
 * Handles buzzer settings type 3 with the choices Off, On and fax-reception-only. The fax choice
 * is kept only while the fax firmware query does not fail.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class BuzzerJobFinishOp : TemplateBuzzerOp
{
    public BuzzerJobFinishOp()
        : base(5054, 3)
    {
        Dictionary<int, string> values = new Dictionary<int, string>()
        {
            {0, "Off"},
            {1, "On"},
            {2, "Fax reception only"}
        };
        setValuesTable(values);
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
        // Once the firmware query (property 5020) returns an error, value 2 is removed from this
        // instance's table and stays removed for later calls.
        if (valuesTable.ContainsKey(2))
        {
            ContextData contextData = null;
            FaxFirmwareOp firmwareOp = new FaxFirmwareOp();
            firmwareOp.init(modelName, 5020, target, adaptor);
            RequestResult firmResult = firmwareOp.GetProperty(idparam);
            if ((firmResult != null && firmResult.isError())
                || (contextData != null && string.IsNullOrEmpty(contextData.getStringAt(0))))
            {
                valuesTable.Remove(2);
            }
        }

        return base.SetProperty(idparam, value);
    }
}
