/*
 * Maps the device's activation state onto HyPASLicenseType through a three-entry lookup filled by
 * Init: not activated becomes Unsupported, trial mode becomes Trial and activated becomes
 * Official.
 */
using VELRITIX.AccessDevice.HyPASController.Types;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class HyPASLicenseTypeConverter : BaseMapConverter<ApplicationValue.EState, HyPASLicenseType>
    {
        /// <summary>
        /// Unlike the category and program type converters, this one passes true for
        /// throwOutPutException, with eNotActivated and Unsupported as the key and default given to
        /// the base.
        /// </summary>
        internal HyPASLicenseTypeConverter() : this(ApplicationValue.EState.eNotActivated, HyPASLicenseType.Unsupported, true)
        {
        }

        internal HyPASLicenseTypeConverter(ApplicationValue.EState key, HyPASLicenseType defaultValue, bool throwOutPutException) : base(key, defaultValue, throwOutPutException)
        {
        }

        protected override void Init()
        {
            Map.Clear();
            Map.Add(ApplicationValue.EState.eNotActivated, HyPASLicenseType.Unsupported);
            // Trial mode maps to Trial, which HyPASConverter uses to skip the license date.
            Map.Add(ApplicationValue.EState.eTrialMode, HyPASLicenseType.Trial);
            Map.Add(ApplicationValue.EState.eActivated, HyPASLicenseType.Official);
        }
    }
}
