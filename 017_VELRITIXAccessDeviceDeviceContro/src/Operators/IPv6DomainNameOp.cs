/*
 * Exposes one string device setting keyed kmnetTcpipIpv6Domain at network index 0. Reads send
 * their own GET through SendMessage, and writes pass the validity, writability and translation
 * checks before the base sendMessage. Both then finish in toRequestResult.
 */
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6DomainNameOp : TemplateStringOp
  {
    private const int kmNetworkIndex = 0;
    private const string key = "kmnetTcpipIpv6Domain";

    /// <summary>
    /// Hands 10010, the key and index 0 to TemplateStringOp.
    /// </summary>
    public IPv6DomainNameOp()
      : base(10010, key, 0)
    {

    }

    public override RequestResult GetProperty(object idparam)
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
    /// An invalid operator gives OP_NOT_SUPPORTED, and a non-writable one gives OP_READ_ONLY. A
    /// null from translateSetValue gives OP_INVALID_PARAMETER, and a send error is returned as is.
    /// Otherwise the result is toRequestResult(true).
    /// </summary>
    public override RequestResult SetProperty(object idparam, object value)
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

    /// <summary>
    /// The message carries the key, the caller's parameters and index 0, and a null value selects
    /// GET. The reply is assigned to vh, and errors come from context.getError right after the
    /// send.
    /// </summary>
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
