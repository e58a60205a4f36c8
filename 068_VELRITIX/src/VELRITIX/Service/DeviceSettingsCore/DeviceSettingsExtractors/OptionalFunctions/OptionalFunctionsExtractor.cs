/*
 * Reads a device's optional function kits in two ways. The live path logs into the optional
 * functions controller, fetches its kits, and then uses two vector-valued device properties to
 * flag which kits need no activation key and which support trial activation. Logout is always
 * attempted afterwards, even when reading fails. The cache path uses no device connection: it maps
 * kit names found in one cached property onto the OptionalFunctionType enum. It returns null when
 * that entry is missing or unusable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettingsCore.DeviceSettingsExtractors.OptionalFunctions
{
    public class OptionalFunctionsExtractor : IDevicePropertiesExtractor<IEnumerable<OptionalFunction>>
    {
        /// <summary>
        /// Resolved from the IoC container only when _logger is first read; the constructor reads
        /// it, so resolution happens during construction.
        /// </summary>
        private readonly Lazy<ILogger<OptionalFunctionsExtractor>> _loggerDi =
            IoC.Instance()
                .GetLazy<ILogger<OptionalFunctionsExtractor>>();

        private readonly OptionKitTypeToStringConverter _optionKitTypeToStringConverter =
            new OptionKitTypeToStringConverter();

        private ILogger<OptionalFunctionsExtractor> _logger => _loggerDi.Value;

        private IOptionalFunctionsController _dmSettings;
        private IDeviceController _deviceController;

        public OptionalFunctionsExtractor(DeviceAdaptorParams deviceAdaptorParams)
        {
            // The controller implementation is chosen by the device's model name.
            _dmSettings = BaseOptionalFunctionsController.GetController(
                deviceAdaptorParams.GetModelName(), new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams(deviceAdaptorParams), _logger);
            _deviceController = DeviceController.GetController(deviceAdaptorParams);
        }

        public IEnumerable<OptionalFunction> ExtractProperties(bool? pollingJobOperation = null)
        {
            IEnumerable<OptionalFunction> optionKits = new List<OptionalFunction>();

            try
            {
                _dmSettings.Login();

                // If this returns null or an empty sequence, no device properties are queried and
                // that value is returned unchanged.
                optionKits = _dmSettings.GetOptionKits();

                if (optionKits != null && optionKits.Any())
                {
                    var trialActivationUnprotectedValue = _deviceController.GetProperty(2157330) as RequestResult;

                    if (trialActivationUnprotectedValue != null &&
                        !trialActivationUnprotectedValue.isError() && trialActivationUnprotectedValue.VectorValue != null)
                    {
                        // Entries that are not strings are dropped. The query is lazy, so each
                        // Contains call below converts the strings again for every kit.
                        var ids = trialActivationUnprotectedValue.VectorValue.OfType<string>().Select(m =>
                            _optionKitTypeToStringConverter.GetKey(m));

                        foreach (var optionKit in optionKits)
                        {
                            var doesExist = ids.Contains(optionKit.Type);

                            if (doesExist)
                            {
                                // Only matching kits are changed; the rest keep whatever value the
                                // controller set.
                                optionKit.IsKeyRequiredForActivation = false;
                            }
                        }
                    }

                    // Queried whatever the first property returned, so an error there does not
                    // block trial-support flags.
                    var trialActivationSupported = _deviceController.GetProperty(2147153) as RequestResult;

                    if (trialActivationSupported != null &&
                        !trialActivationSupported.isError() && trialActivationSupported.VectorValue != null)
                    {
                        var ids = trialActivationSupported.VectorValue.OfType<string>().Select(m =>
                            _optionKitTypeToStringConverter.GetKey(m));

                        foreach (var optionKit in optionKits)
                        {
                            var doesExist = ids.Contains(optionKit.Type);

                            if (doesExist)
                            {
                                optionKit.IsTrialActivationSupported = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError($"{nameof(ExtractProperties)}(): has failed during retrieving optional functions from device. Exception details: {ex.ToString()}");

                // Rethrowing keeps the original stack trace; the finally block still attempts
                // logout before the exception leaves.
                throw;
            }
            finally
            {
                // Logout failures are only logged, so they cannot hide an exception from the try
                // block or discard an already read result.
                try
                {
                    _dmSettings.Logout();
                }
                catch (Exception ex)
                {
                    _logger.LogError($"{nameof(ExtractProperties)}(): has failed during logout. Exception details: {ex.ToString()}");
                }
            }

            return optionKits;
        }

        public List<OptionalFunction>? ExtractProperties(
            IReadOnlyDictionary<int, RequestResult> cache)
        {
            // The cache is keyed by property id; a missing entry yields null rather than an
            // all-uninstalled list.
            if (!cache.TryGetValue(10000130, out var pContract))
                return null;

            if (pContract is null || pContract.isError() || pContract.VectorValue is null)
                return null;

            // Names must match exactly, including case. Unrecognised names become null, which
            // matches no enum value and so has no effect.
            var ids = pContract.VectorValue
                .OfType<string>()
                .Select(m => m switch
                {
                    "Data Security Kit (E)" => OptionalFunctionType.DataSecurityKit,
                    "Copy Guard Kit" => OptionalFunctionType.CopyGuardKit,
                    "Internet FAX Kit (A)" => OptionalFunctionType.InternetFaxKit,
                    "IC-Card Kit" => OptionalFunctionType.CardAuthenticationKit,
                    "ThinPrint Kit" => OptionalFunctionType.ThinPrintKit,
                    "UG-34" => OptionalFunctionType.OcrOptionalFunction,
                    "Data Security Kit (F)" => OptionalFunctionType.DataSecurityKitFComplement,
                    "Scan extension kit (A)" => OptionalFunctionType.ScannerExtensionKit,
                    _ => (OptionalFunctionType?)null
                })
                .ToList();

            // The result always has one entry per enum value. For example, a vector of ["Copy
            // Guard Kit", "other"] marks only CopyGuardKit as Installed and every other type as
            // NotInstalled. Repeated names change nothing.
            return Enum.GetValues(typeof(OptionalFunctionType))
                .Cast<OptionalFunctionType>()
                .Select(type => new OptionalFunction
                {
                    Type = type,
                    Status = ids.Contains(type)
                        ? StatusType.Installed
                        : StatusType.NotInstalled
                })
                .ToList();
        }
    }
}
