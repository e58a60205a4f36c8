/*
 * Maps ApplicationStateType onto HyPASStateType one to one for Ready, Running and Error, using a
 * lookup that Init clears and refills.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class HyPASStateTypeConverter : BaseMapConverter<ApplicationStateType, HyPASStateType>
    {
        /// <summary>
        /// The parameterless constructor passes Ready as both key and default value, and true for
        /// throwOutPutException, to the base class.
        /// </summary>
        internal HyPASStateTypeConverter() : this(ApplicationStateType.Ready, HyPASStateType.Ready, true)
        {
        }

        internal HyPASStateTypeConverter(ApplicationStateType key, HyPASStateType defaultValue, bool throwOutPutException) : base(key, defaultValue, throwOutPutException)
        {
        }

        protected override void Init()
        {
            Map.Clear();
            Map.Add(ApplicationStateType.Ready, HyPASStateType.Ready);
            Map.Add(ApplicationStateType.Running, HyPASStateType.Running);
            Map.Add(ApplicationStateType.Error, HyPASStateType.Error);
        }
    }
}
