/*
 * Turns an SNMP response, or a locally decided outcome, into an indexed list of variables plus
 * error-status, error-index and an OperationStatus that callers check before reading values.
 * Create parses a received UDP datagram and hands the first parsed message to the response
 * constructor. That constructor fills the list from the PDU and derives the error and status from
 * it. ToValue and GetOid then read variables by position through MIB, which yields null past the
 * end of the list. Every constructor leaves at least one variable in the list, so position 0
 * always resolves.
 */
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
  /// <summary>
  /// this class encapsulates SNMP data.
  /// </summary>
  public class SnmpData
  {
    private static readonly Microsoft.Extensions.Logging.ILogger<SnmpData> logger = Logger.Create<SnmpData>();
    /// <summary>SNMP error-status noError (0), under the two names callers compare ErrorStatus with.</summary>
    public const int ERROR_STATUS_NOERROR = 0;
    public const int NO_ERROR = ERROR_STATUS_NOERROR;
    private OperationStatus opStatus;
    private int error;
    private int errorIndex;
    private int subError;
    private List<SnmpVariable> list = new List<SnmpVariable>();

    /// <summary>
    /// The chained constructor runs first, so subError is set on top of the placeholder variable
    /// and the -1 error it leaves.
    /// </summary>
    public SnmpData(OperationStatus operationStatus, int subError)
      : this(operationStatus)
    {
      this.subError = subError;
    }

    public SnmpData(OperationStatus operationStatus)
    {
      // The placeholder keeps position 0 readable even though no response was received.
      Add(new SnmpVariable("1.3.0"));
      opStatus = operationStatus;
      // -1 marks a result built without reading any PDU error-status.
      error = -1;
      errorIndex = 0;
    }

    /// <summary>
    /// create SnmpData object.
    /// </summary>
    /// <param name="response">SNMP response data.</param>
    public SnmpData(ISnmpMessage response)
    {
      ISnmpPdu pdu = response.Pdu();
      if (pdu.Variables.Count == 0)
      {
        // An empty PDU still gets one placeholder, matching the status-only constructors.
        Add(new SnmpVariable("1.3.0"));
      }
      else
      {
        foreach (Variable v in pdu.Variables)
        {
          Add(new SnmpVariable(v));
        }
      }

      error = pdu.ErrorStatus.ToInt32();
      if (error == 0)
      {
        // All() is true for an empty variable list too. So a noError PDU with no variables, or
        // with only NoSuchInstance values, is recorded as error 2 and ends up as ConnectionError
        // below.
        if (pdu.Variables.All(c => c.Data.TypeCode == SnmpType.NoSuchInstance))
        {
          error = 2;
        }
      }
      errorIndex = pdu.ErrorIndex.ToInt32();

      // For example, error 0 gives Success, 16 gives SnmpError, and 2 or any other value gives
      // ConnectionError.
      opStatus = error == 0 ? OperationStatus.Success :
                 error == 16 ? OperationStatus.SnmpError : OperationStatus.ConnectionError;
    }

    /// <summary>
    /// create SnmpData object.
    /// </summary>
    /// <param name="receiveResult">SNMP response data.</param>
    public static SnmpData Create(UdpReceiveResult receiveResult)
    {
      // Only the first message in the datagram is used, parsed with a new, empty user registry.
      return new SnmpData(MessageFactory.ParseMessages(receiveResult.Buffer, new Lextm.SharpSnmpLib.Security.UserRegistry())[0]);
    }

    /// <summary>
    /// operation status.
    /// </summary>
    public OperationStatus OpStatus
    {
      get { return opStatus; }
    }


    /// <summary>
    /// SNMP error-status.
    /// </summary>
    public int ErrorStatus
    {
      get { return error; }
      set { error = value; }
    }

    /// <summary>
    /// SNMP error-index.
    /// </summary>
    public int ErrorIndex
    {
      get { return errorIndex; }
      set { errorIndex = value; }
    }

    /// <summary>
    /// detail error number.
    /// </summary>
    public int SubError
    {
      get { return subError; }
      set { subError = value; }
    }

    /// <summary>
    /// get SnmpValue object in position of 'idx'.
    /// </summary>
    /// <param name="idx">position. 0-origin.</param>
    /// <returns>result.</returns>
    public SnmpValue ToValue(int idx)
    {
      // A position past the end gives null here, and that null is returned unchanged.
      SnmpVariable v = MIB(idx);
      if (v == null)
      {
        return null;
      }
      // The SnmpValue type is the variable's type code narrowed to a byte. Its setters only store
      // data for the matching types.
      SnmpValue ret = new SnmpValue((int)(byte)v.TypeCode());
      switch (v.TypeCode())
      {
        case VariableType.Integer:
          ret.SetValue((long)v.ToInt());
          break;
        case VariableType.Counter32:
          ret.SetValue((long)v.ToCounter());
          break;
        case VariableType.BitStr:
        case VariableType.OctetStr:
          ret.SetValue(v.ToBuffer());
          break;
        case VariableType.ObjectID:
          string oid = v.ToOid();
          logger.LogTrace("SnmpData:ToValue(): case SYNTAX_OBJECT_IDENTIFIER: oid = " + oid);
          if (oid.IndexOf("iso") > -1)
          {
            oid = oid.Replace("iso", "1");
          }

          if (oid.IndexOf("ccitt") > -1)
          {
            oid = oid.Replace("ccitt", "0");
          }
          string[] oids = oid.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

          int[] oidIndex = new int[oids.Length];
          for (int i = 0; i < oidIndex.Length; i++)
          {
            oidIndex[i] = Convert.ToInt32(oids[i]);
          }

          ret.SetValue(oidIndex);
          break;
        case VariableType.IPAddress:
          ret.SetValue(v.ToIP());
          break;
        case VariableType.Gauge:
          ret.SetValue((long)v.ToInt());
          break;
        case VariableType.Timeticks:
          ret.SetValue((long)v.ToTicks());
          break;
        case VariableType.Counter64:
          ret.SetValue((long)v.ToInt());
          break;
        // These types leave the returned value with no data set.
        case VariableType.Null:
          break;
        case VariableType.Opaque:
          break;
        case VariableType.NsapAddress:
          break;
      }
      return ret;
    }

    /// <summary>
    /// get OID in position of 'idx'.
    /// </summary>
    /// <param name="idx">position. 0-origin.</param>
    /// <returns>result.</returns>
    public virtual string GetOid(int idx)
    {
      if (list == null)
      {
        return null;
      }

      // An out-of-range position returns this empty string, not null.
      string oid = string.Empty;
      SnmpVariable mib = MIB(idx);
      if (mib != null)
      {
        oid = mib.GetOid();
        // Drops one leading dot, so ".1.3.6" becomes "1.3.6" before symbolic names are replaced.
        if ((oid != null) && (oid.Length > 0) && (oid[0] == '.'))
        {
          oid = oid.Substring(1);
        }
        if (oid.IndexOf("iso") > -1)
        {
          oid = oid.Replace("iso", "1");
        }

        if (oid.IndexOf("ccitt") > -1)
        {
          oid = oid.Replace("ccitt", "0");
        }
      }
      return oid;
    }

    private void Add(SnmpVariable variable)
    {
      if (variable == null)
      {
        return;
      }
      list.Add(variable);
    }

    private SnmpVariable MIB(int index)
    {
      if (index >= list.Count)
      {
        return null;
      }

      return list[index];
    }

  }
}
