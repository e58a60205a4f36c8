/*
 * Converts a package category into the HyPASCategory used by the HyPAS models through a fixed
 * lookup filled by Init. Three entries rename the value: Capture becomes Scan, DeviceManagement
 * becomes Management and MobileApplication becomes MobileApp.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class HyPASCategoryConverter : BaseMapConverter<Category, HyPASCategory>
    {
        /// <summary>
        /// The parameterless constructor hands the base the Accounting pair and false for
        /// throwOutPutException.
        /// </summary>
        internal HyPASCategoryConverter() : this(Category.Accounting, HyPASCategory.Accounting, false)
        {
        }

        internal HyPASCategoryConverter(Category key, HyPASCategory defaultValue, bool throwOutPutException) : base(key, defaultValue, throwOutPutException)
        {
        }

        protected override void Init()
        {
            // Clearing first means a repeated Init rebuilds the same six entries instead of adding
            // to earlier ones.
            Map.Clear();
            Map.Add(Category.Accounting, HyPASCategory.Accounting);
            Map.Add(Category.Capture, HyPASCategory.Scan);
            Map.Add(Category.Usability, HyPASCategory.Usability);
            Map.Add(Category.DeviceManagement, HyPASCategory.Management);
            Map.Add(Category.Security, HyPASCategory.Security);
            Map.Add(Category.MobileApplication, HyPASCategory.MobileApp);
        }
    }
}
