/*
 * Integer operator for key kmFaxForwardCommSpeed whose raw values 0, 1 and 2 are shown through the
 * values table as 33600bps, 14400bps and 9600bps.
 */
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class FaxForwardFaxSpeedOp : TemplateIntOp
  {

    public FaxForwardFaxSpeedOp() : base(6194, "kmFaxForwardCommSpeed", 4)
    {
      Dictionary<int, string> valuesTable = new Dictionary<int, string>();
      valuesTable[0] = "33600bps";
      valuesTable[1] = "14400bps";
      valuesTable[2] = "9600bps";
      
      setValuesTable(valuesTable);
    }
  }
}
