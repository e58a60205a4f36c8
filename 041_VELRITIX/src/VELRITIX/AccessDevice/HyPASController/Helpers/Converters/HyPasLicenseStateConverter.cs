/*
 * Maps between the SOAP LICENSE_TYPE and the model's EState in both directions, pairing NONE with
 * eNotActivated, TRIAL with eTrialMode and OFFICIAL with eActivated. Any other value falls back to
 * eNotActivated or LICENSE_TYPE_NONE, so an unlisted value does not survive a round trip. The
 * class holds no state, so the single static instance is shared by HyPasApplicationConverter.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using static VELRITIX.AccessDevice.HyPASController.Types.ApplicationValue;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters
{
    public sealed class HyPasLicenseStateConverter :
        IHyPASValueConverter<EState, LICENSE_TYPE>
    {
        /// <summary>
        /// The field is typed as the interface, so callers depend only on ToData and ToSoap.
        /// </summary>
        public static readonly IHyPASValueConverter<EState, LICENSE_TYPE> Converter = new HyPasLicenseStateConverter();

        public EState ToData(LICENSE_TYPE licenseType)
        {
            // The initial value is also the result for any enum value not covered by the cases,
            // such as an undefined integer cast to LICENSE_TYPE.
            EState appLicenseState = EState.eNotActivated;
            switch (licenseType)
            {
                case LICENSE_TYPE.LICENSE_TYPE_NONE:
                    appLicenseState = EState.eNotActivated;
                    break;
                case LICENSE_TYPE.LICENSE_TYPE_TRIAL:
                    appLicenseState = EState.eTrialMode;
                    break;
                case LICENSE_TYPE.LICENSE_TYPE_OFFICIAL:
                    appLicenseState = EState.eActivated;
                    break;
                default: break;
            }
            return appLicenseState;
        }

        public LICENSE_TYPE ToSoap(EState state)
        {
            // As in ToData, the starting value doubles as the fallback when the state matches no
            // case.
            LICENSE_TYPE licenseType = LICENSE_TYPE.LICENSE_TYPE_NONE;
            switch (state)
            {
                case EState.eNotActivated:
                    licenseType = LICENSE_TYPE.LICENSE_TYPE_NONE;
                    break;
                case EState.eTrialMode:
                    licenseType = LICENSE_TYPE.LICENSE_TYPE_TRIAL;
                    break;
                case EState.eActivated:
                    licenseType = LICENSE_TYPE.LICENSE_TYPE_OFFICIAL;
                    break;
                default: break;
            }
            return licenseType;
        }
    }
}
