/*
 * Contract for value converters: Initialize configures one from XML nodes and a property, then
 * Vo2Ui and Ui2Vo convert values in opposite directions.
 */
using Lextm.SharpSnmpLib.Security;
using Lextm.SharpSnmpLib.Objects;
using Lextm.SharpSnmpLib;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Xml;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    interface IPropertyConvertor
    {
        void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty);
        object Vo2Ui(object value);
        object Ui2Vo(object value);
    }
}
