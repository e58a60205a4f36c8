/*
 * Holds four protocol setting strings and defines an equality test in which the argument acts as a
 * pattern for this instance.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Types
{
  public class TSLVesrion : BaseDeviceControllerType
  {
    private string _ssl3;
    public string Ssl3
    {
      get { return _ssl3; }
      set { _ssl3 = value; }
    }
    private string _tls1;
    public string Tls1
    {
      get { return _tls1; }
      set { _tls1 = value; }
    }
    private string _tls2;
    public string Tls2
    {
      get { return _tls2; }
      set { _tls2 = value; }
    }
    private string _tls3;
    public string Tls3
    {
      get { return _tls3; }
      set { _tls3 = value; }
    }

    public override bool Equals(object obj)
    {
      bool isEqual = false;
      if (obj is TSLVesrion)
      {
        TSLVesrion tslVersion = (TSLVesrion)obj;

        // For each field, an empty string in the argument matches any value, and null and "Off"
        // count as equal on either side; otherwise the strings must be identical. The rule is not
        // symmetric. Example: this "On" against an argument of "" matches, but this "" against an
        // argument of "On" does not.
        bool equalSsl3 = (tslVersion.Ssl3 == "" || (((tslVersion.Ssl3 == null || "Off".Equals(tslVersion.Ssl3)) && (this.Ssl3 == null || "Off".Equals(this.Ssl3)) || tslVersion.Ssl3 == this.Ssl3) ? true : false));
        bool equalTls1 = (tslVersion.Tls1 == "" || (((tslVersion.Tls1 == null || "Off".Equals(tslVersion.Tls1)) && (this.Tls1 == null || "Off".Equals(this.Tls1)) || tslVersion.Tls1 == this.Tls1) ? true : false));
        bool equalTls2 = (tslVersion.Tls2 == "" || (((tslVersion.Tls2 == null || "Off".Equals(tslVersion.Tls2)) && (this.Tls2 == null || "Off".Equals(this.Tls2)) || tslVersion.Tls2 == this.Tls2) ? true : false));
        bool equalTls3 = (tslVersion.Tls3 == "" || (((tslVersion.Tls3 == null || "Off".Equals(tslVersion.Tls3)) && (this.Tls3 == null || "Off".Equals(this.Tls3)) || tslVersion.Tls3 == this.Tls3) ? true : false));

        isEqual = equalSsl3 && equalTls1 && equalTls2 && equalTls3;
      }

      return isEqual;
    }

    protected override void Init()
    {
      // Adds the four property names to savePropertiesNames, the list held by the base type.
      savePropertiesNames.Add("Ssl3");
      savePropertiesNames.Add("Tls1");
      savePropertiesNames.Add("Tls2");
      savePropertiesNames.Add("Tls3");
    }
  }
}
