/*
 * Binds property 6205, kmFaxOutgoPasswordEnable, as an integer setting. Only codes 1 and 2 are
 * given text labels, through setValuesTable.
 */
using System;
using System.Collections.Generic;
namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class FaxTransmitRectrictOp : TemplateIntOp
    {
        public FaxTransmitRectrictOp()
            : base(6205, "kmFaxOutgoPasswordEnable", 4)
        {
            Dictionary<int, String> dic = new Dictionary<int, string>();
            dic[1] = "Off";
            dic[2] = "Permit list + Address book";
            setValuesTable(dic);
        }
    }
}
