/*
 * Gets and sets the address under kmnetTcpipIpv6Gateway, network index 0, through the Snmp
 * adaptor. SendMessage issues a GET or a SET and keeps the reply in cxData, and ToRequestResult
 * turns that reply into address text. SetProperty sends an empty string as ::0, and
 * ToRequestResult reports :: as an empty string, so clearing the value round-trips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  public class IPv6DefaultGatewayOp : OperatorImpl
  {
    private const int kmNetworkIndex = 0;
    private string key;
    /// <summary>
    /// Written only by SendMessage; ToRequestResult reads it and so must follow a send.
    /// </summary>
    private ContextData cxData;

    public IPv6DefaultGatewayOp()
    {
      propID = 10034;
      key = "kmnetTcpipIpv6Gateway";
    }
    
    public override string[] GetAdaptorType()
    {
      return new string[] { "Snmp" };
    }

    /// <summary>
    /// Null for an invalid operator. Otherwise it returns the send error if there is one, or the
    /// address text built from the reply.
    /// </summary>
    public override RequestResult GetProperty(object idparam)
    {
      if(!IsValid()){
        return null;
      }
      return SendMessage(idparam as Hashtable, target, null) ?? 
              ToRequestResult();
    }

    /// <summary>
    /// Order of checks: validity (null), writability (OP_READ_ONLY), string type and then parse
    /// (OP_INVALID_PARAMETER). The parsed IPAddress object itself is the SET value, and the SET
    /// reply is converted like a read.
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
        if (!(IPAddress.TryParse("::0", out ipaddr)))
        {
          return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
      }

      return SendMessage(idparam as Hashtable, target, ipaddr) ??
              ToRequestResult();
    }

    /// <summary>
    /// OP_UNEXPECTED_RESPONSE when the first string item is null. Otherwise the first byte item,
    /// narrowed to bytes, builds an IPAddress; IPAddress throws ArgumentException unless there are
    /// 4 or 16 bytes. An address of :: becomes an empty string.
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
    /// Adds the index and then the request parameters, and picks GET or SET according to whether
    /// value is null.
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
