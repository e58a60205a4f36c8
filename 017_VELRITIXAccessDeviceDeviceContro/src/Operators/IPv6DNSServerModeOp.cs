/*
 * Converts the integer DNS server mode stored under kmnetTcpipIpv6DnsSetting at network index 0 to
 * and from two display strings. Reads go through GetPropertyValue and SendMessage, and the raw
 * number is then replaced by its matching text. Writes accept either the text or the raw number,
 * and text is turned into its number before the SetPropertyValue checks and the send.
 */
using System.Collections.Generic;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6DNSServerModeOp : TemplateIntOp
  {
    private const int kmNetworkIndex = 0;
    private const string key = "kmnetTcpipIpv6DnsSetting";

    /// <summary>
    /// Maps display text to device value: "Use DNS Server from DHCP" is 0 and "Use following DNS
    /// Server" is 1. GetProperty searches it by value and SetProperty by key.
    /// </summary>
    private Dictionary<string, int> items;

    public IPv6DNSServerModeOp()
      : base(10025, key, 0)
    {
      items = new Dictionary<string, int>();
      items.Add("Use DNS Server from DHCP", 0);
      items.Add("Use following DNS Server", 1);

    }

    /// <summary>
    /// A raw value of 1 comes back as "Use following DNS Server" with the original Index. Null from
    /// an invalid operator stays null, and a value with no entry, such as 2, is returned unchanged.
    /// </summary>
    public override RequestResult GetProperty(object idparam)
    {
      RequestResult ret = GetPropertyValue(idparam);
      if (ret == null)
      {
        return null;
      }
      foreach (KeyValuePair<string, int> kvpair in items)
      {
        if(kvpair.Value == ret.IntegerValue)
        {
          return new RequestResult(kvpair.Key, ret.Index);
        }
      }
      return ret;
    }

    /// <summary>
    /// Text is looked up in items, and the method calls itself with the number, which then takes
    /// the non-string branch. Text that is not a key makes the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public override RequestResult SetProperty(object idparam, object value)
    {
      if (!(value is string))
      {
        return SetPropertyValue(idparam, value);
      }

      return SetProperty(idparam, items[value.ToString()]);
    }

    private RequestResult GetPropertyValue(object idparam)
    {
      if (IsValid())
      {
        RequestResult ret = null;
        ret = SendMessage(idparam as Hashtable, target, null);
        if (ret != null)
        {
          return ret;
        }
        return toRequestResult(false);
      }
      return null;
    }

    /// <summary>
    /// Checks run in order: validity gives OP_NOT_SUPPORTED, writability gives OP_READ_ONLY, and a
    /// null from translateSetValue gives OP_INVALID_PARAMETER. Only after these does the base
    /// sendMessage run.
    /// </summary>
    private RequestResult SetPropertyValue(object idparam, object value)
    {
      if (!IsValid())
      {
        return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
      }

      if (!isWritable)
      {
        return new ErrorResult(Operator_Fields.OP_READ_ONLY);
      }
      value = translateSetValue(value);
      if (value == null)
      {
        return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
      }
      RequestResult ret = sendMessage(idparam, target, value);
      if (ret != null)
      {
        return ret;
      }
      return toRequestResult(true);
    }

    private RequestResult SendMessage(Hashtable idparam, Target dt, object value)
    {
      AdaptorMessage msg = AdaptorMessage.create(adaptor);
      msg.Key = key;
      msg.setParameter(idparam);
      msg.addIndex(kmNetworkIndex);

      if (value == null)
      {
        msg.setType(AdaptorMessage.GET);
      }
      else
      {
        msg.setType(AdaptorMessage.SET);
        msg.Value = value;
      }

      vh = context.sendMessage(adaptor, dt, msg);
      ErrorObject err = context.getError();
      if (err.Error)
      {
        return new ErrorResult(err);
      }
      return null;
    }
  }
}
