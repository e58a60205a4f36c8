using System.Collections.Generic;
using VELRITIX.AccessDevice.JobController;
using VELRITIX.AccessDevice.JobController.Operators;

namespace JobListing
{
  /// <summary>
  /// Probes the device for authentication mode and fax module installation.
  /// </summary>
  internal class FeatureProbeOperator : JobOperator
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:JobListing.FeatureProbeOperator" /> class.
    /// </summary>
    /// <param name="nameToOID">Dictionary of MIB Names and OIDs</param>
    /// <param name="deviceGeneration">Generation of the Device</param>
    public FeatureProbeOperator(Dictionary<string, string> nameToOID, JobController.DeviceGenerations deviceGeneration)
      : base(nameToOID, deviceGeneration)
    {
    }

    /// <summary>
    /// Check authentication mode
    /// </summary>
    /// <returns>true if authentication is required</returns>
    public bool IsAddressBookAuthRequired()
    {
      bool result = false;
      // A reply of 4 means authentication is not required; any other reply, including a failed
      // read, counts as required.
      if (SendGetIntMessage(ADDR_BOOK_DEVICE_AUTH) == 4)
        result = false;
      else
        result = true;
      return result;
    }

    /// <summary>
    /// Check fax module install
    /// </summary>
    /// <returns>true :exist, false : not </returns>
    public bool HasFaxFeature()
    {
      bool returnResult = false;
      // A non-empty fax firmware string is enough to report fax installed; the existence MIB is
      // asked only when it is empty.
      var faxFirmware = SendGetMessage(FAX_FIRMWARE, 4);
      if (!string.Empty.Equals(faxFirmware))
      {
        returnResult = true;
      }
      if (returnResult == false)
      {
        var faxExistence = SendGetIntMessage(FAX_DEVICE_EXIST, 4);
        // Existence value 2 is taken as installed; other values leave false.
        if (faxExistence == 2)
        {
          returnResult = true;
        }
      }
      return returnResult;
    }
  }
}
