/*
 * Reads and writes the device asset number over SNMP through a single key, returning the text cut
 * at its first NUL character. SetProperty checks writability and the argument type before sending.
 * Both the get and set paths return the value that comes back, trimmed the same way.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class AssetNumberOp : OperatorImpl
  {
    string key;
    ContextData cxData = null;

    readonly int hrDeviceIndex = 1;

    public AssetNumberOp()
      : base()
    {
      propID = 5013;
      key = "kcprtAssetNumber";
    }

    public override string[] GetAdaptorType()
    {
      return new string[] { "Snmp" };
    }


    public override RequestResult GetProperty(object idparam)
    {
      if (!IsValid())
      {
        return null;
      }

      var am = AdaptorMessage.create(adaptor);
      am.Key = key;
      am.setType(AdaptorMessage.GET);
      am.setParameter((Hashtable)idparam);

      this.cxData = context.sendMessage(adaptor, target, am);

      ErrorObject err = context.getError();
      RequestResult rr;
      if (err.Error)
      {
        rr = new ErrorResult(err);
      }
      else
      {
        rr = new RequestResult(getAssetNumber());
      }

      return rr;
    }
    private object getAssetNumber()
    {
      // The received value may contain the termination code, and it needs to be cut off.

      string assetNumber = cxData.getStringAt(0);

      // Example: "A123\0\0" becomes "A123", and a value that is only "\0" becomes the empty
      // string.
      int index = assetNumber.IndexOf('\0');
      if (index != -1)
      {
        assetNumber = assetNumber.Substring(0, index);
      }

      return assetNumber;
    }

    public override RequestResult SetProperty(object idparam, object value)
    {
      if (!IsValid())
      {
        return null;
      }

      RequestResult rr;

      // -- Operation check -- //
      if (!isWritable)
      {
        rr = new ErrorResult(Operator_Fields.OP_READ_ONLY);
        return rr;
      }

      // -- Argument check -- //
      if (value is string)
      {
        // An empty string is sent as a single NUL character, which getAssetNumber reads back as
        // the empty string.
        if (String.Empty.Equals(value))
        {
          value = "\x00";
        }
      }
      else
      {
        // Any non-string value, including null, is rejected before anything is sent.
        rr = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        return rr;
      }

      var am = AdaptorMessage.create(adaptor);
      am.Key = key;
      am.setType(AdaptorMessage.SET);
      // Unlike the GET, the SET always carries hrDeviceIndex 1 as the table index.
      am.addIndex(hrDeviceIndex);
      am.setParameter((Hashtable)idparam);
      am.Value = value;

      this.cxData = context.sendMessage(adaptor, target, am);

      // -- Error check -- //
      ErrorObject err = context.getError();
      if (err.Error)
      {
        rr = new ErrorResult(err);
      }
      else
      {
        rr = new RequestResult(getAssetNumber());
      }

      return rr;
    }
  }

}
