/*
 * Converts program types between the model's ProgramType and the SOAP PROGRAM_TYPE through one
 * static two-entry table.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;
using VELRITIX.AccessDevice.HyPASController.Models;

namespace VELRITIX.AccessDevice.HyPASController.Helpers.Converters;

internal sealed class SoapProgramTypeConverter
{
    private static readonly Dictionary<ProgramType, PROGRAM_TYPE> Map = new()
    {
        {ProgramType.Resident, PROGRAM_TYPE.RESIDENT_PROGRAM},
        {ProgramType.UserInitiated, PROGRAM_TYPE.USER_INITIATED_PROGRAM}
    };

    public PROGRAM_TYPE Convert(ProgramType programType)
    {
        PROGRAM_TYPE result;
        // Only Resident and UserInitiated are keys, so ProgramType.Unknown or any other value
        // throws ArgumentException.
        if (Map.ContainsKey(programType)) result = Map[programType];
        else throw new ArgumentException("programType");
        return result;
    }

    public ProgramType Convert(PROGRAM_TYPE programType)
    {
        var result = ProgramType.Unknown;
        // An unlisted SOAP program type returns ProgramType.Unknown instead of throwing, so the
        // two directions are not symmetric.
        if (Map.ContainsValue(programType))
            foreach (var entry in Map)
                if (entry.Value == programType)
                {
                    result = entry.Key;
                    break;
                }

        return result;
    }
}
