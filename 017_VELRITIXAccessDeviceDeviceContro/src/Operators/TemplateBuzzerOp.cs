/*
 * Base for buzzer settings kept in one kmBuzzerSettingState table, each identified by a settings
 * type number. Before every get or set, ckeckDeviceInfo reads kmBuzzerSettingType and finds the
 * entry whose value equals this operator's settings index. That entry's sub index becomes the SNMP
 * index. Get and set stay disabled until such an entry is found, and once found they stay enabled
 * for this instance.
 */
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators;

public class TemplateBuzzerOp : TemplateIntOp
{
    private const string settingsTypeKey = "kmBuzzerSettingType";
    private int _settingsIndex;

    public TemplateBuzzerOp(int id, int settingsIndex, Type enumType) : base(id, "kmBuzzerSettingState", -1, enumType)
    {
        _settingsIndex = settingsIndex;
        AllowGet = false;
        AllowSet = false;
    }

    public TemplateBuzzerOp(int id, int settingsIndex) : base(id, "kmBuzzerSettingState", -1)
    {
        _settingsIndex = settingsIndex;
        AllowGet = false;
        AllowSet = false;
    }

    private void ckeckDeviceInfo(object idparam)
    {
        ContextData cxData = null;
        RequestResult rrIndex = sendMessage(ref cxData, settingsTypeKey, null, (Hashtable)idparam, target, null);
        if (rrIndex == null || !rrIndex.isError())
        {
            // Example: types 1, 2, 5 at sub indexes 10, 11, 12 with settings index 2 select sub
            // index 11. Only the first match counts.
            for (int i = 0; i < cxData.Count; i++)
            {
                if (cxData.getIntAt(i) == _settingsIndex)
                {
                    setSnmpIndex((int)cxData.SubList[i]);
                    AllowGet = true;
                    AllowSet = true;
                    break;
                }
            }
        }
    }

    public override RequestResult GetProperty(object idparam)
    {
        ckeckDeviceInfo(idparam);
        return base.GetProperty(idparam);
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
        ckeckDeviceInfo(idparam);
        return base.SetProperty(idparam, value);
    }
}
