/*
 * Reads and writes the address stored under kmnetTcpipIpv6DnsSecondary at network index 0 through
 * the Snmp adaptor. A set parses the string into an IPAddress, SendMessage sends it and stores the
 * reply in cxData, and ToRequestResult turns the reply's bytes back into text. Empty input and the
 * address :: correspond to each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6DNSServerSecondaryOp : OperatorImpl
  {
    private const int kmNetworkIndex = 0;
    private string key;
    /// <summary>
    /// Only SendMessage assigns this field, so calling ToRequestResult before any send leaves it
    /// unset.
    /// </summary>
    private ContextData cxData;

    public IPv6DNSServerSecondaryOp()
    {
      propID = 10027;
      key = "kmnetTcpipIpv6DnsSecondary";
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

      return SendMessage(idparam as Hashtable, target, null) ??
              ToRequestResult();
    }

    /// <summary>
    /// Returns null when the operator is invalid and OP_READ_ONLY when it is not writable. Values
    /// that are not strings, or strings TryParse rejects, give OP_INVALID_PARAMETER. For example,
    /// "" is sent as ::0, while "fe80::1" is sent as parsed.
    /// </summary>
    public override RequestResult SetProperty(object idparam, object value)
    {
      IPAddress ipaddr = null;

      if (!IsValid())
      {
        return null;
      }

      if (!isWritable)
      {
        return new ErrorResult(Operator_Fields.OP_READ_ONLY);
      }

      if (!(value is string))
      {
        return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
      }

      if (!value.ToString().Equals(string.Empty))
      {
        if (!(IPAddress.TryParse(value as string, out ipaddr)))
        {
          return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
      }
      else
      {
        if (!(IPAddress.TryParse("::0",out ipaddr)))
        {
          return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
      }

      return SendMessage(idparam as Hashtable, target, ipaddr) ??
              ToRequestResult();
    }

    /// <summary>
    /// Fails with OP_UNEXPECTED_RESPONSE when the first string item is null. Otherwise the first
    /// item's elements become bytes for IPAddress, which needs 4 or 16 of them. For example,
    /// sixteen zero bytes print as "::" and come back as an empty string.
    /// </summary>
    public RequestResult ToRequestResult()
    {
      if (cxData.getStringAt(0) == null)
      {
        return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
      }

      List<byte> ipItem = new List<byte>(cxData.getBytesAt(0).Select(x => (byte)x));


      string ipValue = new IPAddress(ipItem.ToArray()).ToString();

      return new RequestResult((object)(ipValue.Equals("::") ?
                                                   string.Empty : ipValue));
    }

    /// <summary>
    /// GET for a null value, SET carrying the IPAddress otherwise. The context's error state is
    /// read right after the send, and a null return tells the caller to go on to ToRequestResult.
    /// </summary>
    private RequestResult SendMessage(Hashtable idparam, Target dt, object value)
    {
      AdaptorMessage msg;
      msg = AdaptorMessage.create(adaptor);
      msg.Key = key;
      msg.addIndex(kmNetworkIndex);
      msg.setParameter(idparam);

      if (value == null)
      {
        msg.setType(AdaptorMessage.GET);
      }
      else
      {
        msg.setType(AdaptorMessage.SET);
        msg.Value = value;
      }

      cxData = context.sendMessage(adaptor, dt, msg);
      ErrorObject err = context.getError();
      if (err.Error)
      {
        return new ErrorResult(err);
      }
      return null;
    }
  }
}
