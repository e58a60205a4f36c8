/*
 * Exposes one integer device setting, read and written through adaptor messages keyed
 * kmnetTcpipIpv6DHCP at network index 0. GetProperty builds its own GET through SendMessage, while
 * SetProperty validates and translates the value and then calls the base class's sendMessage. Both
 * finish with toRequestResult once no error is reported.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6DHCPOp : TemplateIntOp
  {
    private const int kmNetworkIndex = 0;
    private const string key = "kmnetTcpipIpv6DHCP";

    /// <summary>
    /// Hands 10023, the key, index 0 and typeof(ON3OFF4) to TemplateIntOp.
    /// </summary>
    public IPv6DHCPOp()
      : base(10023, key, 0, typeof(ON3OFF4))
    {

    }

    /// <summary>
    /// Returns null when the operator is not valid. If the context reports an error it returns the
    /// ErrorResult from SendMessage, and otherwise it returns toRequestResult(false).
    /// </summary>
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
    /// A null value produces a GET and any other value produces a SET that carries it. The
    /// context's reply is assigned to vh, and a null return means getError reported no error.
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
