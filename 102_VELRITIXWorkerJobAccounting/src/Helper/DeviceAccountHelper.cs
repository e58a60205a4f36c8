using System;
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Worker.JobAccounting.Helper
{
  /// <summary>
  /// Holds an AccountModel and maps its generation onto the accounting generation categories.
  /// Derived classes set Model before calling the setters.
  /// </summary>
  public class DeviceAccountHelper
  {
    protected AccountModel Model;
    protected LocalDeviceGeneration LocalGeneration;
    protected DeviceGeneration DeviceGen;
    protected bool IsDeviceProperties;
    protected const string TEXT_PROP_TYPE = "text";
    protected const string NUMERIC_TEXT_PROP_TYPE = "numeric-text";
    protected const string OPTION_PROP_TYPE = "option";
    protected const string SPINNER_PROP_TYPE = "spinner";

    /// <summary>
    ///   Sets the local generation.
    /// </summary>
    protected void SetLocalGeneration()
    {
      // The generations in their order, SF, WC1, WC2, WC3, WC4 and GDI3, are the first to the sixth.
      // The first, fourth and fifth are split into MFP and LP by Model.IsMFP. Second and third
      // have one category each, and sixth always maps to the LP category.
      switch (Model.DeviceGeneration)
      {
        case AccountModel.DeviceGenerations.SF:
          LocalGeneration = Model.IsMFP
            ? LocalDeviceGeneration.FirstGenerationMFP
            : LocalDeviceGeneration.FirstGenerationLP;
          break;
        case AccountModel.DeviceGenerations.WC1:
          LocalGeneration = LocalDeviceGeneration.SecondGeneration;
          break;
        case AccountModel.DeviceGenerations.WC2:
          LocalGeneration = LocalDeviceGeneration.ThirdGeneration;
          break;
        case AccountModel.DeviceGenerations.WC3:
          LocalGeneration = Model.IsMFP
            ? LocalDeviceGeneration.FourthGenerationMFP
            : LocalDeviceGeneration.FourthGenerationLP;
          break;
        case AccountModel.DeviceGenerations.WC4:
          LocalGeneration = Model.IsMFP
            ? LocalDeviceGeneration.FifthGenerationMFP
            : LocalDeviceGeneration.FifthGenerationLP;
          break;
        case AccountModel.DeviceGenerations.GDI3:
          LocalGeneration = LocalDeviceGeneration.SixthGenerationLP;
          break;
        default:
          // Any generation not listed here throws, so a new AccountModel generation needs a case
          // here.
          throw new ArgumentNullException("Device generation unknown");
      }
    }

    /// <summary>
    ///   Sets the device generation.
    /// </summary>
    protected void SetDeviceGeneration()
    {
      // The value is converted by member name, so each AccountModel generation name must also
      // exist in DeviceGeneration, or Enum.Parse throws. A null Model gives Unknown.
      DeviceGen = Model != null
        ? (DeviceGeneration) Enum.Parse(typeof (DeviceGeneration), Model.DeviceGeneration.ToString())
        : DeviceGeneration.Unknown;
    }
  }
}
