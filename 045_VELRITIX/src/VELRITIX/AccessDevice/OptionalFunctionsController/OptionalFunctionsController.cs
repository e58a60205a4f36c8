/*
 * Manages optional function kits on a device over SOAP. It lists the kits the device reports,
 * reads each kit's state, activates a kit with a code or as a trial, and restarts or resets the
 * device. The constructors build a device-control service and a device-information service from
 * the adaptor's SOAP settings. Login gets a user token through the login helper and gives the same
 * token to both services; until then the services carry no token. GetOptionKits calls
 * GetSupportedOptionKitTypes and then GetOptionKit for each type. ActivateOptionKit checks
 * preconditions and cancellation, chooses an activation mode, and maps the reply through
 * ActivateResultMapper.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Helpers;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.OptionalFunctionsController.Data;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.AccessDevice.OptionalFunctionsController.Soap;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;
using DeviceControlResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;
using DeviceInformationResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.RESULT_CODE_TYPE;
using SoapServiceFactory = VELRITIX.AccessDevice.OptionalFunctionsController.Soap.SoapServiceFactory;
using ResultCodeEnum = VELRITIX.AccessDevice.OptionalFunctionsController.Data.Result;

#endregion

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// Optional functions controller.
    /// </summary>
    public sealed class OptionalFunctionsController : BaseOptionalFunctionsController
    {
        /// <summary>
        /// Device property id read through Controller.GetProperty in ActivateOptionKit. Its vector
        /// value lists the kit types for which an empty activation code is still sent in normal
        /// mode.
        /// </summary>
        private const int TrialModeSupportedTypePropertyId = 2157330;

        readonly ILogger _log;
        readonly AbstractServiceFactory serviceFactory;
        private IDeviceControlService _deviceControlService;
        private IDeviceInformationService _deviceInformationService;
        /// <summary>
        /// Gets and releases user tokens. It is built from the same adaptor parameters and factory
        /// as the SOAP services.
        /// </summary>
        readonly global::Helpers.LoginHelper identityHandler;
        /// <summary>
        /// Holds the current token. It is null until Login succeeds and null again after a
        /// successful Logout, and the same instance is attached to both SOAP services.
        /// </summary>
        USERTOKEN_ENTRY userToken;

        /// <summary>
        /// Оптиональные сервисы.
        /// </summary>
        /// <param name="modelName">Наименование модели устройства.</param>
        /// <param name="adaptorParams">Параметры адаптера.</param>
        /// <param name="pollingInterval">Интервал приведения устройства в гарантированное состояние.</param>
        /// <param name="pollingTimeout">Таймаут опроса для приведения устройства в гарантированное состояние.</param>
        /// <param name="Log">Экземпляр логгера.</param>
        public OptionalFunctionsController(
            string modelName, 
            AdaptorParams adaptorParams, 
            int pollingInterval, 
            int pollingTimeout,
            ILogger Log)
            : base(modelName, adaptorParams, pollingInterval, pollingTimeout, Log)
        {
            // This constructor always uses the concrete SOAP factory; the other constructor
            // accepts any AbstractServiceFactory.
            serviceFactory = new SoapServiceFactory();
            identityHandler = new global::Helpers.LoginHelper(adaptorParams, serviceFactory, Log);
            _log = Log;

            // Must run after serviceFactory is assigned, because CreateSoapServices creates both
            // services through it. It reads the inherited ServiceParams.
            CreateSoapServices();
        }

        /// <summary>
        /// Оптиональные сервисы.
        /// </summary>
        /// <param name="serviceParams">Параметры сервиса.</param>
        /// <param name="serviceFactory">Фабрика SOAP-сервисов</param>
        /// <param name="Log">Лог.</param>
        public OptionalFunctionsController(ServiceParams serviceParams, AbstractServiceFactory serviceFactory, ILogger Log) :
            base(serviceParams, Log)
        {
            this.serviceFactory = serviceFactory;
            identityHandler = new global::Helpers.LoginHelper(serviceParams.AdaptorParams, serviceFactory, Log);
            _log = Log;

            // The factory passed in is stored above before this call, so the services come from
            // the caller's factory.
            CreateSoapServices();
        }

        /// <summary>
        /// Create all needed services.
        /// </summary>
        private void CreateSoapServices()
        {
            // Copies every SOAP setting of the adaptor into one SoapParams, so both services below
            // use the same address, port, SSL flag, credentials and timeout.
            var soapParams = new DeviceController.Core.Adaptors.Soap.SoapParams(ServiceParams.AdaptorParams.AdaptorSoapParams.Address, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.IsUseSoap, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.IsUseSSL,
                ServiceParams.AdaptorParams.AdaptorSoapParams.SoapPort, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.SoapTimeout, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.User,
                ServiceParams.AdaptorParams.AdaptorSoapParams.Password, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.Version, 
                ServiceParams.AdaptorParams.AdaptorSoapParams.VersionSystem);

            _deviceControlService = serviceFactory.CreateDeviceControlService(soapParams);
            _log.LogInformation("CreateDeviceControlService(): DeviceControl service has been created successfully for Url = {0}", _deviceControlService.Url);
            _deviceInformationService = serviceFactory.CreateDeviceInformationService(soapParams);
            _log.LogInformation("CreateDeviceControlService(): CreateDeviceInformation service has been created successfully for Url = {0}", _deviceInformationService.Url);
        }

        /// <summary>
        /// Login.
        /// </summary>
        public override void Login()
        {
            try
            {
                // Releases any earlier token before getting a new one, so calling Login twice does
                // not leave the first token unreleased.
                if (userToken != null)
                {
                    identityHandler.ReleaseUserToken(userToken);
                }

                userToken = identityHandler.AcquireUserToken();
                // Both services receive the new token. A service that is not updated keeps sending
                // the previous token.
                _deviceControlService.UserToken = userToken;
                _deviceInformationService.UserToken = userToken;
            }
            catch (Exception e)
            {
                _log.LogError("Login() has fails. Exception details: {error}", e);
                // Logs any failure, including one raised while releasing the old token, and
                // rethrows it in converted form.
                throw ExceptionConverter.ConvertException(e);
            }
        }

        /// <summary>
        /// Logout.
        /// </summary>
        public override void Logout()
        {
            // Does nothing when no token is held, so Logout before Login, or twice in a row, makes
            // no device call.
            if (userToken != null)
            {
                try
                {
                    identityHandler.ReleaseUserToken(userToken);
                    // The fields are cleared only after the release succeeds. If the release
                    // throws, the token stays stored and attached to both services.
                    userToken = null;
                    _deviceControlService.UserToken = null;
                    _deviceInformationService.UserToken = null;
                }
                catch (Exception e)
                {
                    _log.LogError("Logout() has fails. Exception details: {error}", e);
                    throw ExceptionConverter.ConvertException(e);
                }
            }
        }

        /// <summary>
        /// Get supported feature types.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes()
        {
            _log.LogDebug("GetSupportedOptionKitTypes() started");

            var types = new List<OptionalFunctionType>();
            // A non-success result, a missing information block or a missing kit list all give an
            // empty list rather than an error. An exception from the call itself is not caught in
            // this method.
            var response = _deviceInformationService.get_device_functionality_information(new get_device_functionality_informationRequest());
            if (response.result == DeviceInformationResultCode.SMFP_SMFP_RESULT_SUCCESS && response.information != null
                && response.information.option_kit_information != null)
            {
                foreach (var info in response.information.option_kit_information)
                {
                    try
                    {
                        // Converts each reported kit type to its string name and maps it to the
                        // domain type. An entry that cannot be mapped is logged and skipped, so
                        // one unknown kit does not stop the others.
                        types.Add(MapperLocator.GetKitNameMapper().ToSoapData(info.type.ToString()));
                    }
                    catch (Exception e)
                    {
                        _log.LogError("GetSupportedOptionKitTypes() has fails for {info.type}. Exception details: {error}", info.type, e);
                    }
                }
            }

            _log.LogDebug("GetSupportedOptionKitTypes() returned {types}", string.Join(",", types));
            return types;
        }

        /// <summary>
        /// Получить список доступных компонентов.
        /// </summary>
        /// <returns>Список доступных комнонентов.</returns>
        public override IEnumerable<OptionalFunction> GetOptionKits()
        {
            _log.LogDebug("GetOptionKits() started");

            List<OptionalFunction> optionalKits = new List<OptionalFunction>();
            List<OptionalFunctionType> notSupportedTypes = new List<OptionalFunctionType>();

            try
            {
                // Sits inside the try, so an exception from the supported-types query is also
                // converted and rethrown.
                var optionalFunctionTypes = GetSupportedOptionKitTypes();

                foreach (var type in optionalFunctionTypes)
                {
                    // Checks cancellation before each per-kit request. The flag is reset so the
                    // next call starts fresh, and the kits gathered so far are still returned.
                    if (IsCancelationPending)
                    {
                        _log.LogDebug("GetOptionKits() has been canceled");

                        IsCancelationPending = false;
                        break;
                    }

                    var kit = GetOptionKit(type);

                    // GetOptionKit returns null when the device answers with a non-success code.
                    // Such types are recorded as not supported instead of failing the whole list.
                    if (kit != null)
                    {
                        optionalKits.Add(kit);
                    }
                    else
                    {
                        notSupportedTypes.Add(type);
                    }
                }
            }
            catch (Exception error)
            {
                _log.LogDebug("GetOptionKits() has fails. Exception details: {error}", error);
                throw ExceptionConverter.ConvertException(error);
            }
            finally
            {
                // Runs on completion, cancellation and failure alike, and logs both lists in
                // ListFormatter's numbered form.
                _log.LogDebug("GetOptionKits(): Finished. Supported items: {0}. Not supported types: {1}", 
                    ListFormatter.Format(optionalKits), 
                    ListFormatter.Format(notSupportedTypes));
            }

            return optionalKits;
        }

        /// <summary>
        /// Получить информацию о состоянии и их типе.
        /// </summary>
        /// <param name="type">Тип опции.</param>
        /// <returns>Описание опции.</returns>
        public override OptionalFunction GetOptionKit(OptionalFunctionType type)
        {
            try
            {
                // Maps the domain type to the SOAP kit type. A mapping exception is converted and
                // thrown in the same way as a service failure.
                var request = new get_option_kit_informationRequest()
                {
                    type = MapperLocator.GetKitTypeMapper().ToSoapData(type)
                };

                var response = _deviceControlService.get_option_kit_information(request);
                if (response.result == DeviceControlResultCode.SMFP_SMFP_RESULT_SUCCESS)
                {
                    var item = MapperLocator.GetOptionalFunctionMapper().ToDataObject(response.information);
                    // The requested type replaces whatever type the mapper derived from the reply.
                    item.Type = type;
                    return item;
                }

                _log.LogDebug("GetOptionKit({type}) finished with '{result}' result", type, response.result);
            }
            catch (Exception error)
            {
                throw ExceptionConverter.ConvertException(error);
            }

            // Reached only when the device returned a non-success result code.
            return null;
        }

        /// <summary>
        /// Activate required option.
        /// </summary>
        /// <param name="type">Optional function type.</param>
        /// <returns>Operation result.</returns>
        public override ResultObject ActivateOptionKit(OptionalFunctionType type)
        {
            // A null code takes the trial path in the overload below, unless the trial-mode
            // property lists this kit type.
            return ActivateOptionKit(type, null);
        }

        /// <summary>
        /// Activate required option.
        /// </summary>
        /// <param name="type">Optional function type.</param>
        /// <param name="code">Code to perform activation.</param>
        /// <returns>Operation result.</returns>
        public override ResultObject ActivateOptionKit(OptionalFunctionType type, string code)
        {
            _log.LogDebug("ActivateOptionKit({type}, code) started", type);

            // Returns a failed precondition result as it is, before any cancellation check or
            // device call.
            ResultObject result = CheckPreconditions();
            if (result.Result != ResultCodeEnum.Success)
            {
                return result;
            }
            // Consumes a pending cancellation here: the flag is reset and the result is marked
            // cancelled, without contacting the device.
            if (IsCancelationPending)
            {
                this._log.LogDebug("ActivateOptionKit() has been canceled");

                IsCancelationPending = false;
                result.SetCancelState();
                return result;
            }

            try
            {
                // A non-blank code means normal activation with dashes removed, so "ABCD-1234-EF"
                // is sent as "ABCD1234EF". A blank or null code means trial mode, unless the
                // property below lists this kit type. In that case normal mode is sent with the
                // blank code unchanged.
                ACTIVATE_MODE_TYPE activateMode = ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_TRIAL;
                if (!string.IsNullOrWhiteSpace(code))
                {
                    // обычная активация с указанием кода активации
                    activateMode = ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_NORMAL;
                    // используем то значение, которое пришло от вызывающей стороны. Нормализуем.
                    code = code.Replace("-", string.Empty);
                }
                else
                {
                    // если код активации не указан, то считаем, что необходимо попродлевать триальный период
                    var converter = new OptionKitTypeToStringConverter();

                    // Treats the property value as a list of kit-type strings, converts each back
                    // to a domain type and compares it with the requested type. A missing
                    // property, an error result or a null vector keeps trial mode.
                    var trialModelProperty = Controller.GetProperty(TrialModeSupportedTypePropertyId) as RequestResult;
                    if (trialModelProperty != null && !trialModelProperty.isError() && trialModelProperty.VectorValue != null)
                    {
                        if (trialModelProperty.VectorValue.OfType<string>()
                                                          .Select(c => converter.GetKey(c))
                                                          .Contains(type))
                        {
                            activateMode = ACTIVATE_MODE_TYPE.SMFP_ACTIVATE_MODE_NORMAL;
                        }
                    }
                }

                ACTIVATE_INFORMATION_ENTRY activateInformation = new ACTIVATE_INFORMATION_ENTRY();
                activateInformation.activate_code = code;
                activateInformation.activate_mode = activateMode;

                activate_option_kitRequest requestBody = new activate_option_kitRequest();
                requestBody.type = MapperLocator.GetKitTypeMapper().ToSoapData(type);
                requestBody.activate_information = activateInformation;

                activate_option_kitResponse response = this._deviceControlService.activate_option_kit(requestBody);

                // Passing the chosen mode lets an invalid-mode reply mean a bad license key in
                // normal mode, or no remaining trial in trial mode.
                ActivateResultMapper.ApplyResult(response.result, activateMode, result);
            }
            catch (Exception error)
            {
                this._log.LogError("ActivateOptionKit() has failed. Exception details {error}", error);
                // Activation errors are not thrown here. They are replaced by a ResultObject built
                // from the exception, which the finally block then logs.
                result = ExceptionConverter.ExceptionToResultObject(error);
            }
            finally
            {
                this._log.LogDebug("ActivateOptionKit({type}, code) returned {result}", type, result);
            }

            return result;

        }
        
        /// <summary>
        /// Перезагрузка устройства.
        /// </summary>
        /// <returns>Результат выполнения операции.</returns>
        public override ResultObject RestartDevice()
        {
            this._log.LogDebug("RestartDevice() started");

            // Starts from a new ResultObject. Result codes that the mapper does not list leave it
            // in its initial state.
            ResultObject result = new ResultObject();

            // Has no precondition check, cancellation check or exception handling, so a SOAP
            // exception reaches the caller without conversion.
            restart_deviceResponse response = this._deviceControlService
                .restart_device(new restart_deviceRequest());

            // Uses the normal-mode overload, so an invalid-activate-mode code is reported as an
            // invalid license key.
            ActivateResultMapper.ApplyResult(response.result, result);

            this._log.LogDebug("RestartDevice() returned {result}", result);

            return result;
        }

        /// <summary>
        /// Перезагрузка сетевого сервиса.
        /// </summary>
        /// <returns>Результат выполнения операции.</returns>
        public override ResultObject RestartNetwork()
        {
            this._log.LogDebug("RestartNetwork() started");

            ResultObject result = new ResultObject();

            // Follows the same steps as RestartDevice: one service call, a new result and
            // normal-mode mapping, with no exception handling.
            restart_networkResponse response = this._deviceControlService
                .restart_network(new restart_networkRequest());

            ActivateResultMapper.ApplyResult(response.result, result);

            this._log.LogDebug("RestartNetwork() returned {result}", result);

            return result;
        }

        /// <summary>
        /// Сброс настроек устройства до заводских.
        /// </summary>
        /// <returns>Результат выполнения операции.</returns>
        public override ResultObject ResetFactoryDefault()
        {
            this._log.LogDebug("ResetFactoryDefault() started");

            ResultObject result = new ResultObject();

            // Follows the same steps as RestartDevice, sending the factory-reset request instead.
            reset_factory_defaultResponse response = this._deviceControlService
                .reset_factory_default(new reset_factory_defaultRequest());

            ActivateResultMapper.ApplyResult(response.result, result);

            this._log.LogDebug("ResetFactoryDefault() returned {result}", result);

            return result;
        }
    }

    /// <summary>
    /// Константы типов функций
    /// </summary>
    public sealed class OPTION_KIT_TYPE_STRING
    {
        /// <summary>
        /// Security Kit
        /// </summary>
        public const string SecurityKit = "SECURITY_KIT";

        /// <summary>
        /// Document Gurad Kit
        /// </summary>
        public const string DocumentGuardKit = "DOCUMENT_GUARD_KIT";

        /// <summary>
        /// Internet Fax Kit
        /// </summary>
        public const string IFaxKit = "IFAX_KIT";

        /// <summary>
        /// Ic Card Authentication Kit
        /// </summary>
        public const string IC_CARD_AUTHENTICATION_KIT = "IC_CARD_AUTHENTICATION_KIT";

        /// <summary>
        /// Thin print kit
        /// </summary>
        public const string ThinPrintKit = "THINPRINT_KIT";

        /// <summary>
        /// Printer Emulation Kit
        /// </summary>
        public const string PrinterEmulationKit = "PRINTER_EMULATION_KIT";

        /// <summary>
        /// Security Kit F
        /// </summary>
        public const string SecurityKitF = "SECURITY_KIT_F";

        /// <summary>
        /// Searchable Pdf Kit
        /// </summary>
        public const string SearchablePdfKit = "SEARCHABLE_PDF_KIT";

        /// <summary>
        /// Fips140_2 Ip Sec Kit
        /// </summary>
        public const string Fips1402IpSecKit = "FIPS140_2_IPSEC_KIT";

        /// <summary>
        /// Ic Card Authenticatoin Kit
        /// </summary>
        public const string IC_CARD_AUTHENTICATOIN_KIT = "IC_CARD_AUTHENTICATOIN_KIT";

        /// <summary>
        /// Thin Print Kit
        /// </summary>
        public const string THIN_PRINT_KIT = "THIN_PRINT_KIT";
    }
}
