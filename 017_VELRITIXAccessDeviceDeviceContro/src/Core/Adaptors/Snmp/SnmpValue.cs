using OBROVIK.Utility.Common.Common;
using System;
using System.Net;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Common;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
  /// <summary>
  /// Holds one value tagged with an ASN.1 or SNMP type code. Only the storage that belongs to the
  /// current type is read by the getters; other storage is ignored, and SetValue calls with a
  /// non-matching type do nothing.
  /// </summary>
  public class SnmpValue
  {
    /// <summary>
    /// integer ASN.1 type.
    /// integer: number(signed)
    /// </summary>
    public const int INTEGER = 0x02;

    /// <summary>
    /// octets ASN.1 type.
    /// str(bitstring): number(octets) octets
    /// </summary>
    public const int BIT_STRING = 0x03;

    /// <summary>
    /// octets ASN.1 type.
    /// str(bitstring): number(octets) octets
    /// </summary>
    public const int OCTET_STRING = 0x04;

    /// <summary>
    /// NULL ASN.1 type.
    /// </summary>
    public const int NULL = 0x05;

    /// <summary>
    /// oid ASN.1 tyoe.
    /// oid: number octets22..127
    /// </summary>
    public const int OBJECTID = 0x06;

    /// <summary>
    /// sequence ASN.1 type.
    /// sequence: const number const value
    /// </summary>
    public const int SEQUENCE = 0x30;

    /// <summary>
    /// IPAddress.
    /// </summary>
    public const int IPADDRESS = 0x40;

    /// <summary>
    /// counter32 number.
    /// </summary>
    public const int COUNTER32 = 0x41;

    /// <summary>
    /// gauge32 number.
    /// </summary>
    public const int GAUGE32 = 0x42;

    /// <summary>
    /// timeticks number.
    /// </summary>
    public const int TIMETICKS = 0x43;

    /// <summary>
    /// opaque value.
    /// </summary>
    public const int OPAQUE = 0x44;

    /// <summary>
    /// NSAP address.
    /// </summary>
    public const int NSAPADDRESS = 0x45;

    /// <summary>
    /// counter64 number.
    /// </summary>
    public const int COUNTER64 = 0x46;

    /// <summary>
    /// 32 bit value.
    /// </summary>
    public const int UINTEGER32 = 0x47;

    /// <summary>The OCTET STRING and INTEGER tags under the names some callers use.</summary>
    public const int SNMP_TYPE_OCTETSTRING = OCTET_STRING;
    public const int SNMP_TYPE_INTEGER = INTEGER;
    // The names the messages use: text goes out as an octet string, text with 0x00/0xFF as the
    // type the adaptor sends as raw octets (3).
    public const int SNMP_NULL = NULL;
    public const int SNMP_INTEGER = INTEGER;
    public const int SNMP_HEX = BIT_STRING;
    public const int SNMP_STRING = OCTET_STRING;
    public const int SNMP_IP_ADDRESS = IPADDRESS;

    /// <summary>
    /// ASN.1 object type.
    /// </summary>
    private int type = NULL;

    /// <summary>
    /// information storage.
    /// </summary>
    private long number;

    /// <summary>
    /// information storage.
    /// </summary>
    private byte[] octets;

    /// <summary>
    /// information storage.
    /// </summary>
    private int[] oid;

    /// <summary>
    /// information storage
    /// </summary>
    private IPAddress inetAddress;


    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue()
    {
      Type = NULL;
    }

    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue(int type)
    {
      this.Type = type;
    }

    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue(int type, string value)
    {
      this.Type = type;
      SetValue(value);
    }

    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue(int type, byte[] value)
    {
      this.Type = type;
      SetValue(value);
    }

    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue(int type, long value)
    {
      this.Type = type;
      SetValue(value);
    }

    /// <summary>
    /// generating object.
    /// </summary>
    public SnmpValue(int type, int[] value)
    {
      this.Type = type;
      SetValue(value);
    }

    /// <summary>
    /// <I>type</I> is OBJECTID,IPADDRESS,OPAQUE,OCTET_STRING,BIT_STRING,NULL.
    /// </summary>
    public int Type
    {
      get { return type; }
      // Changing the type does not clear or convert stored data. A value set under an earlier type
      // can show up again if the type is later switched back.
      set { type = value; }
    }

    /// <summary>
    /// get Length of Octet value.
    /// </summary>
    /// <returns>return length of octets.</returns>
    public int OctetLen
    {
      get
      {
        if ((octets == null) ||
            ((type != OCTET_STRING) && (type != OPAQUE) && (type != BIT_STRING)))
        {
          return 0;
        }

        return octets.Length;
      }
    }

    /// <summary>
    /// get Length of OID value.
    /// </summary>
    /// <returns>return length of oid.</returns>
    public int OidLen
    {
      get
      {
        if ((oid == null) || (type != OBJECTID))
        {
          return 0;
        }

        return oid.Length;
      }
    }

    /// <summary>
    /// if 'type'==INTEGER || 'type'==SEQUENCE || type==COUNTER32 || type==GAUGE32 || type==TIMETICKS. is returned value.
    /// </summary>
    public long Num
    {
      get
      {
        // SEQUENCE is grouped with the numeric types here and in SetValue, ToString, equality and
        // hashing. COUNTER64 and UINTEGER32 are not, so Num returns 0 for them.
        if ((type == INTEGER) || (type == SEQUENCE) ||
            (type == COUNTER32) || (type == GAUGE32) || (type == TIMETICKS))
        {
          return number;
        }
        return 0;
      }
    }

    /// <summary>
    /// if 'type'==OCTET_STRING || 'type'==OPAQUE || type==BIT_STRING, is returned value.
    /// </summary>
    public byte[] Octet
    {
      get
      {
        if ((type == OCTET_STRING) || (type == OPAQUE) || (type == BIT_STRING))
        {
          return octets;
        }

        return null;
      }
    }

    /// <summary>
    /// if 'type'==OBJECTID, is returned value.
    /// </summary>

    public int[] Oid
    {
      get
      {
        if (type == OBJECTID)
        {
          return oid;
        }
        return null;
      }
    }

    /// <summary>
    /// if 'type'==IPADDRESS, is returned value.
    /// </summary>
    public virtual IPAddress InetAddress
    {
      get
      {
        if (type == IPADDRESS)
        {
          return inetAddress;
        }
        return null;
      }
    }

    /// <summary>
    /// Text that is not a valid address is ignored and leaves the previous address unchanged.
    /// </summary>
    private void SetIPAddress(string ip)
    {
      try
      {
        inetAddress = IPAddress.Parse(ip);
      }
      catch (FormatException)
      {
      }
    }

    /// <summary>
    /// Parts are parsed as long and then cast to int, so an arc above int.MaxValue wraps instead of
    /// throwing. Any text that is not a number throws FormatException.
    /// </summary>
    private void SetOid(string s)
    {
      Tokenizer st = new Tokenizer(s, ".");
      int numEle = st.Count;

      oid = new int[numEle];
      numEle = 0;
      while (st.HasMoreTokens())
      {
        oid[numEle++] = (int)long.Parse(st.NextToken());
      }
    }

    /// <summary>
    /// set specified value to information storage in the form
    /// according to 'type'.
    /// </summary>
    /// <param name="value">character string.</param>
    public virtual void SetValue(string value)
    {
      if (value == null)
      {
        return;
      }

      switch (type)
      {
        case OCTET_STRING:
        case OPAQUE:
        case BIT_STRING:
          octets = value.Select(c => (byte)c).ToArray();
          break;
        case IPADDRESS:
          SetIPAddress(value);
          break;
        case OBJECTID:
          SetOid(value);
          break;
        case INTEGER:
        case SEQUENCE:
        case COUNTER32:
        case GAUGE32:
        case TIMETICKS:
          // long.Parse throws on text that is not a number, and the stored number then stays
          // unchanged.
          number = long.Parse(value);
          break;
        case NULL:
          break;
      }
    }

    /// <summary>
    /// set specified value to information storage in the form
    /// according to 'type'.
    /// </summary>
    /// <param name="b">byte array.</param>
    public void SetValue(byte[] b)
    {
      if (b == null)
      {
        return;
      }

      if ((type == OCTET_STRING) || (type == OPAQUE) ||
          (type == BIT_STRING))
      {
        // The caller's array is stored by reference without a copy.
        octets = b;
        return;
      }

      if (type == IPADDRESS)
      {
        try
        {
          // IPAddress accepts 4 or 16 bytes; any other length is ignored and leaves the address
          // unchanged.
          inetAddress = new IPAddress(b);
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// set specified value to information storage in the form
    /// according to 'type'.
    /// </summary>
    /// <param name="l">a int value.</param>
    public virtual void SetValue(long l)
    {
      if ((type == INTEGER) || (type == SEQUENCE) ||
          (type == COUNTER32) || (type == GAUGE32) || (type == TIMETICKS))
      {
        number = l;
      }
    }

    /// <summary>
    /// set specified value to information storage in the form
    /// according to 'type'.
    /// </summary>
    /// <param name="oid">int array.</param>
    public virtual void SetValue(int[] oid)
    {
      if ((type == OBJECTID) && (oid != null))
      {
        this.oid = oid;
      }
    }

    /// <summary>
    /// get a character string which expresses information storage.
    /// </summary>
    public override string ToString()
    {
      if (((type == OCTET_STRING) || (type == BIT_STRING)) && (octets != null))
      {
        return new string(octets.Select(b => (char)b).ToArray());
      }
      if ((type == INTEGER) || (type == SEQUENCE) ||
          (type == COUNTER32) || (type == GAUGE32) || (type == TIMETICKS))
      {
        return Convert.ToString(number);
      }
      // OPAQUE values store octets rather than an oid array, so this branch returns a result only
      // for OBJECTID, and ToString returns null for OPAQUE.
      if (((type == OPAQUE) || (type == OBJECTID)) && (oid != null))
      {
        return GetOid();
      }
      if ((type == IPADDRESS) && (inetAddress != null))
      {
        return inetAddress.ToString();
      }
      return null;
    }

    /// <summary>
    /// This method is like ToString(), but is can specify a delimitter character.
    /// </summary>
    /// <param name="separator">seperater character.</param>
    /// <returns>return result.</returns>
    public virtual string ToHexString(char separator)
    {
      if (((type == OCTET_STRING) || (type == BIT_STRING)) && (octets != null))
      {
        return HexString(separator);
      }
      if ((type == INTEGER) || (type == SEQUENCE) ||
          (type == COUNTER32) || (type == GAUGE32) || (type == TIMETICKS))
      {
        // The number is formatted as lowercase hex without padding, and negative values show in
        // two's complement, for example -1 becomes "ffffffffffffffff".
        return Convert.ToString(number, 16);
      }
      if (((type == OPAQUE) || (type == OBJECTID)) && (oid != null))
      {
        return null;
      }
      if ((type == IPADDRESS) && (inetAddress != null))
      {
        return null;
      }
      return null;
    }

    private string GetOid()
    {
      if (oid == null)
      {
        return null;
      }

      StringBuilder s = new StringBuilder();

      int max = oid.Length;
      for (int i = 0; i < max; i++)
      {
        if (i != 0)
        {
          s.Append('.');
        }
        s.Append(oid[i]);
      }

      return s.ToString();
    }

    /// <summary>
    /// Each byte becomes two uppercase hex digits; a '\0' separator means no separator. For example
    /// {0x0a, 0xff} with ':' gives "0A:FF".
    /// </summary>
    private string HexString(char c)
    {
      if (octets == null)
      {
        return null;
      }

      StringBuilder s = new StringBuilder();

      int max = octets.Length;
      for (int i = 0; i < max; i++)
      {
        if ((c != '\0') && (i > 0))
        {
          s.Append(c);
        }

        if ((octets[i] & 0xff) < 16)
        {
          s.Append('0');
        }

        s.Append(Convert.ToString(octets[i] & 0xff, 16));
      }
      return s.ToString().ToUpper();

    }

    public override int GetHashCode()
    {
      int r = type * 31;

      switch (type)
      {
        case OCTET_STRING:
        case BIT_STRING:
        case OPAQUE:
          r += GetHashCode(octets);
          break;
        case IPADDRESS:
          // Adds nothing when the type is IPADDRESS but no address was set.
          r += inetAddress?.GetHashCode() ?? 0;
          break;
        case OBJECTID:
          r += GetHashCode(oid);
          break;
        case INTEGER:
        case SEQUENCE:
        case COUNTER32:
        case GAUGE32:
        case TIMETICKS:
          r += (int)number;
          break;
        case NULL:
          break;
      }

      return r;
    }

    private static int GetHashCode(byte[] bytes)
    {
      if (bytes == null)
      {
        return 0;
      }
      int len = bytes.Length;
      int hash = 0;
      for (int i = 0; i < len; i++)
      {
        // Because ^ has lower precedence than *, this is (b*31) XOR (len-1-i). For example {1, 2}
        // gives (31^1) + (62^0) = 30 + 62 = 92.
        hash += ((bytes[i] & 0xff) * 31 ^ (len - 1 - i));
      }
      return hash;
    }

    private static int GetHashCode(int[] oid)
    {
      if (oid == null)
      {
        return 0;
      }
      int len = oid.Length;
      int hash = 0;
      for (int i = 0; i < len; i++)
      {
        hash += (oid[i] * 31 ^ (len - 1 - i));
      }
      return hash;
    }

    public override bool Equals(object obj)
    {
      if (!(obj is SnmpValue))
      {
        return false;
      }

      SnmpValue sv = (SnmpValue)obj;
      bool result = false;
      if (type == sv.Type)
      {
        switch (type)
        {
          case OCTET_STRING:
          case BIT_STRING:
          case OPAQUE:
            result = Equals(Octet, sv.Octet);
            break;
          case IPADDRESS:
            // Two values with no address set compare equal; one with and one without do not.
            result = object.Equals(inetAddress, sv.InetAddress);
            break;
          case OBJECTID:
            result = Equals(Oid, sv.Oid);
            break;
          case INTEGER:
          case SEQUENCE:
          case COUNTER32:
          case GAUGE32:
          case TIMETICKS:
            result = (Num == sv.Num);
            break;
          // Two values of any type not listed never compare equal even though their hash codes
          // match.
          case NULL:
            result = true;
            break;
        }

      }
      return result;
    }

    private bool Equals(Array array0, Array array1)
    {
      bool b = false;

      if (array0 == null && array1 == null)
      {
        b = true;
      }
      else if (array0 != null && array1 != null)
      {
        if (array0.Length == array1?.Length)
        {
          int max = array0.Length;
          b = true;
          for (int i = 0; i < max; i++)
          {
            // Elements are compared with their boxed Equals, so arrays are compared element by
            // element rather than by reference.
            if (!array0.GetValue(i).Equals(array1.GetValue(i)))
            {
              b = false;
              break;
            }
          }
        }
      }

      return b;
    }
  }
}
