/*
 * Reports the device's user authentication mode as "Off", "Local" or "Network", read through the
 * integer template base with device security unlocked for the read. GetProperty unlocks security
 * if needed, lets the base read the value, locks security again, and then maps the integer.
 */
using System;
using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
  class AuthModeOp : TemplateIntAutoLoadOp
  {
    const int Off = 1;
    const int Ntml = 2;
    const int Kerberos = 3;
    const int Local = 4;
    const int Extention = 5;

    const int KMnetAccountAgency = 6;

    public AuthModeOp()
      : base(6700, "kmUserAuthenEnable", 0, (int)(LogicalType.KMnet | LogicalType.ProOldKMnetcsLaterProOld | LogicalType.ProOldPJKMnet | LogicalType.KMnetcsLater | LogicalType.ProLaterKMnet | LogicalType.KMnetcsLaterGpLogicalType))
    {
    }

    /// <summary>
    /// Get AuthMode
    /// </summary>
    /// <param name="idparam">Format: Hashtable</param>
    /// <returns>Format: RequestResult</returns>
    public override RequestResult GetProperty(object idparam)
    {
      // to unlock device
      LoginParams loginParams = new LoginParams();
      Hashtable htParam = idparam as Hashtable;
      if (htParam != null)
      {
        // Login credentials come from the AdaptorParams stored under "ADAPTOR_PARAMS". When
        // idparam is not a Hashtable, a default LoginParams is used instead.
        loginParams = ((AdaptorParams) htParam["ADAPTOR_PARAMS"]).AdaptorLoginParams;
      }

      AuthenticationSecurityOp security = new AuthenticationSecurityOp(target);
      if (!security.IsUserSecurityUnlocked())
        security.UnlockSecurity(loginParams);
      // The base read runs between the unlock and the lock. The lock that follows runs even when
      // security was already unlocked before this call.
      RequestResult rr = base.GetProperty(idparam);
      // to lock device again
      security.LockSecurity();

      if (rr == null || rr.isError())
        return rr;
      return ToRequestResult;
    }

    private RequestResult ToRequestResult
    {
      get
      {
        string tempData = null;
        // The integer at position 0 maps as follows: 1 to Off, 4 to Local, and 2, 3, 5 and 6 to
        // Network. Any other value leaves tempData null and yields an unexpected-response error.
        switch (vh.getIntegerAt(0))
        {
          case Off:
            tempData = "Off";
            break;
          case Local:
            tempData = "Local";
            break;
          case Ntml:
          case Kerberos:
          case Extention:
          case KMnetAccountAgency:
            tempData = "Network";
            break;
        } // -- switch end -- //

        if (String.IsNullOrEmpty(tempData))
        {
          return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
        return new RequestResult(tempData);
      }
    }
  }
}
