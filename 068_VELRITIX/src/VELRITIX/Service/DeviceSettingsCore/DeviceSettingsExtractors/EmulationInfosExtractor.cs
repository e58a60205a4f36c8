/*
 * Pairs two device vectors, one of emulation names and one of emulation numbers, by matching index
 * into a list of EmulationInfo. Both property numbers are listed in PropertiesToExtract, and
 * ExtractProperties reads them back from the result dictionary.
 */
using System.Collections.Concurrent;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors;

public class EmulationInfosExtractor : ParallelPropertiesExtractor<List<EmulationInfo>>
{
    #region Members

    private readonly Lazy<ILogger<FirmwareExtractor>> loggerLazy = IoC.Instance().GetLazy<ILogger<FirmwareExtractor>>();
    private ILogger<FirmwareExtractor> logger => loggerLazy.Value;
    private readonly Lazy<IFeatureStateProvider> featureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
    
    private bool IsStub => featureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.Stub;

    private static readonly HashSet<int> propertiesToExtract = new()
    {
        10000132,
        10000133
    };

    public override HashSet<int> PropertiesToExtract => propertiesToExtract;

    #endregion Members

    #region Constructor

    public EmulationInfosExtractor(IDeviceController controller, string ipAddress)
     : base(controller, ipAddress) { }

    #endregion Constructor

    #region Public Members

    public override List<EmulationInfo> ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
    {
        var emulationInfos = new List<EmulationInfo>();
        // TryGetValue leaves the out value null for an absent key, so a missing entry is handled
        // the same way as a missing vector.
        result.TryGetValue(10000132, out var namesRequestResult);
        result.TryGetValue(10000133, out var numbersRequestResult);
        // If either vector is absent, the result is an empty list, not null.
        if (namesRequestResult?.VectorValue == null || numbersRequestResult?.VectorValue == null) return emulationInfos;
        // The loop stops at the shorter vector. For example, three names and two numbers give two
        // entries, and the third name is dropped.
        for (int i = 0; i < namesRequestResult.VectorValue.Count && i < numbersRequestResult.VectorValue.Count; i++)
        {
            // ToString throws NullReferenceException on a null element.
            var emulationName = namesRequestResult.VectorValue[i].ToString();
            // This is an unboxing cast, so it throws InvalidCastException unless the boxed value
            // is exactly an int.
            var emulationNumber = (int)numbersRequestResult.VectorValue[i];
            emulationInfos.Add(new EmulationInfo
            {
                EmulationNumber = emulationNumber,
                Name = emulationName
            });
        }
        return emulationInfos;
    }
    #endregion Public Members
}
