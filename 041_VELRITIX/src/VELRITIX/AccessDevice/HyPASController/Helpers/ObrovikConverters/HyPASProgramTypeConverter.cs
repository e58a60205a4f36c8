/*
 * Maps the device's ProgramType onto HyPASProgramType with a three-entry lookup filled by Init.
 * Unknown becomes None, while Resident and UserInitiated keep their names.
 */
using VELRITIX.AccessDevice.HyPASController.Models;
using VELRITIX.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.DomainModel.HyPASApplications;
using OBROVIK.Utility.Common.Common;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.ObrovikConverters
{
    public sealed class HyPASProgramTypeConverter : BaseMapConverter<ProgramType, HyPASProgramType>
    {
        /// <summary>
        /// The parameterless constructor gives the base the Unknown and None pair, which matches
        /// the Unknown entry in Init, and false for throwOutPutException.
        /// </summary>
        internal HyPASProgramTypeConverter() : this(ProgramType.Unknown, HyPASProgramType.None, false)
        {
        }

        internal HyPASProgramTypeConverter(ProgramType key, HyPASProgramType defaultValue, bool throwOutPutException) : base(key, defaultValue, throwOutPutException)
        {
        }

        protected override void Init()
        {
            Map.Clear();
            Map.Add(ProgramType.Unknown, HyPASProgramType.None);
            Map.Add(ProgramType.Resident, HyPASProgramType.Resident);
            Map.Add(ProgramType.UserInitiated, HyPASProgramType.UserInitiated);
        }
    }
}
