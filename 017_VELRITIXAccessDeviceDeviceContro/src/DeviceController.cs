using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Text;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Extensions.Logging;

using VELRITIX.AccessDevice.DeviceController;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     The single entity in the Device Controller through which
    ///     all API calls that are specific to a device (printer, copier, etc)
    ///     are made. Configuration of this object can be done statically through
    ///     the GetController methods or dynamically through the IDeviceController
    ///     interface.
    /// </summary>
    public partial class DeviceController : IMultiSetStatefulDeviceController, IDeviceController
    {
        #region Private Static Members

        private static readonly Microsoft.Extensions.Logging.ILogger<DeviceController> logger
            = OBROVIK.Utility.Common.Log.Logger.Create<DeviceController>();

        private static readonly System.Lazy<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider> _featureService
            = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<OBROVIK.Utility.FeatureSupport.IFeatureStateProvider>();

        /// <summary>
        /// Supported model's technical name when use generic controller as its controller.
        /// </summary>
        private const string GENERIC_MODEL_ID = "GENERIC";

        /// <summary>
        /// IB-5x's firmware version for using this feature.
        /// </summary>
        private const string IB5X_FIRMWARE_VERSION = "1.1";

        #endregion

        /// <summary>
        /// The generic controller used to speak with all Jalrovik devices
        /// </summary>
        public const string GeneralController = "JALROVIK";

        /// <summary>
        /// Device name for USB device 
        /// </summary>
        public const string USB_DEVICE_NAME = "LOCALUSBDEVICE";

        // Members
        /// <summary>
        /// Reference to the SNMP device controller used for making API calls
        /// </summary>
        private readonly SnmpDeviceController snmpController;

        /// <summary>
        /// Reference to the SOAP device controller used for making API calls
        /// </summary>
        private readonly KmwsDeviceController kmwsController;

        /// <summary>
        /// Device specific connection information
        /// </summary>
        private readonly VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams;

        /// <summary>
        /// ID of the device
        /// </summary>
        private string deviceId;

        /// <summary>
        /// Hold the lazily evaluated value if device support kmws.
        /// </summary>
        private Lazy<bool> _isKmwsMode;

        /// <summary>
        /// Hold a boolean value to check if the controller is multiSet mode.
        /// </summary>
        private bool isMultiSetMode = false;

        /// <summary>
        /// Device controller factory. Allows for easy injection and mocking of factory.
        /// </summary>
        private readonly Lazy<IDeviceControllerFactory> _deviceControllerFactory;
        /// <summary>
        /// Controller that will be used to get/set property.
        /// </summary>
        private readonly Lazy<IDeviceController> _deviceController;

        /// <summary>
        /// Gets a lazily evaluated FeatureService
        /// </summary>
        private static OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet FeatureSupport => _featureService.Value.GetFeatureState().FeatureSet;
        #region Properties

        /// <summary>
        /// Setting the ID pushes it down to both inner controllers, so they stay in step with this
        /// one; a null inner controller is skipped.
        /// </summary>
        public string DeviceID
        {
            set
            {
                deviceId = value;
                if (null != kmwsController)
                    kmwsController.DeviceID = value;
                if (null != snmpController)
                    snmpController.DeviceID = value;
            }
            get
            {
                return deviceId;
            }
        }

        /// <summary>
        /// Gets or sets a value if the controller is multiSet mode.
        /// </summary>
        public bool MultiSetMode
        {
            get
            {
                return isMultiSetMode;
            }
            set
            {
                isMultiSetMode = value;
                // Only the web service controller is told about multi-set mode; the SNMP
                // controller never receives it.
                if (kmwsController != null)
                    kmwsController.MultiSetMode = isMultiSetMode;
            }
        }

        public VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams AdaptorParams
        {
            get { return adaptorParams; }
        }

        public string IpAddress
        {
            // Yields null instead of throwing when there are no adaptor parameters or no SNMP
            // parameters.
            get { return adaptorParams?.AdaptorSnmpParams?.Address; }
        }

        #endregion

        #region GetController

        /// <summary>
        ///     Gets an instance of the DeviceController.
        /// </summary>
        /// 
        /// <param name="modelName">
        ///     The technical name of the device that this object will speak with. 
        ///     For Example: KM-1620, FS-3820N, etc.
        /// </param>
        /// <returns>
        ///     Device Controller instance.
        /// </returns>
        public static IMultiSetStatefulDeviceController GetController
        (
            string modelName
        )
        {
            // Passes no adaptor parameters and no brand, so the built controller has no web
            // service channel and no factory-backed controller.
            return CreateController(modelName, null, null);
        }

        public static IMultiSetStatefulDeviceController GetController
        (
            string modelName,
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorsParams
        )
        {
            if (adaptorsParams == null)
            {
                throw new ArgumentNullException("adaptorsParams");
            }
            return ResolveController(modelName, null, adaptorsParams);
        }

        public static IMultiSetStatefulDeviceController GetController
        (
            string modelName,
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorsParams,
            string brandName
        )
        {
            if (adaptorsParams == null)
            {
                throw new ArgumentNullException("adaptorsParams");
            }
            return ResolveController(modelName, brandName, adaptorsParams);
        }

        /// <summary>
        /// Gets an instance of the DeviceController..
        /// </summary>
        /// <param name="deviceAdaptorParams">Device adaptor parameter used to get device controller.</param>
        /// <returns>A device controller.</returns>
        public static IDeviceController GetController(VELRITIX.Utility.DomainModel.Device.DeviceAdaptorParams deviceAdaptorParams)
        {
            if (deviceAdaptorParams == null)
            {
                throw new ArgumentNullException(nameof(deviceAdaptorParams));
            }
            // The base model name wins over the model name; a blank result falls back to the
            // generic controller name.
            string mn = deviceAdaptorParams.BaseModelName ?? deviceAdaptorParams.ModelName;

            if (string.IsNullOrWhiteSpace(mn))
            {
                mn = GeneralController;
            }

            var adaptorParams = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams(deviceAdaptorParams);

            // If it's a local LAN connect device without SOAP?
            if (deviceAdaptorParams.IsLocalDeviceAgent)
            {
                if (FeatureSupport == OBROVIK.Utility.DomainModel.FeatureSupport.FeatureSet.LocalDeviceAgent_Usb)
                {
                    return OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<IDeviceControllerFactory>().Value.GetUsbController(adaptorParams, deviceAdaptorParams.SerialNumber, deviceAdaptorParams.MacAddress);
                }
                return new UsbDeviceController(mn, deviceAdaptorParams.IpAddress, deviceAdaptorParams.SerialNumber);
            }

            return ResolveController(mn, deviceAdaptorParams.BrandName, adaptorParams);
        }

        private static bool IsSupportedBrand(string brandName)
        {
            // Comparison ignores case, so a brand of "jalrovik" in any casing counts as
            // unsupported, and so does null.
            return brandName != null && !brandName.ToLower().Equals(GeneralController.ToLower());
        }

        /// <summary>
        /// Resolution order is: a known model name is used directly. Otherwise the brand is looked
        /// up, or, with no brand, the model reported by the device (property 5041, read through a
        /// generic controller). A name still unknown falls back to the generic controller.
        /// </summary>
        private static IMultiSetStatefulDeviceController ResolveController
        (
            string modelName,
            string brandName,
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorsParams
        )
        {
            IMultiSetStatefulDeviceController controller = null;
            Hashtable models = ModelHandler.getModelHandler().ModelTable;
            if (models.ContainsKey(modelName))
            {
                return CreateController(modelName, brandName, adaptorsParams);
            }

            string devModelName;
            if (string.IsNullOrEmpty(brandName))
            {
                controller = CreateController(GENERIC_MODEL_ID, brandName, adaptorsParams);
                // This queries the device over the network, and the cast throws if the result is
                // not a RequestResult.
                devModelName = ((RequestResult)controller.GetProperty(5041)).StringValue;
            }
            else
            {
                devModelName = brandName;
            }

            if (!models.ContainsKey(devModelName))
            {
                // Reuses the generic controller already built for the query instead of building a
                // second one.
                return controller ?? (CreateController(GENERIC_MODEL_ID, brandName, adaptorsParams));
            }

            return CreateController(devModelName, brandName, adaptorsParams);
        }

        private static IMultiSetStatefulDeviceController CreateController
        (
            string modelName,
            string brandName,
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorsParams
        )
        {
            SnmpDeviceController snmpCtl = SnmpDeviceController.GetController(modelName, adaptorsParams);
            KmwsDeviceController kmwsCtl = null;

            // Check if SOAP is using before get KmwsDeviceCtl.
            if (adaptorsParams != null && adaptorsParams.AdaptorSoapParams != null &&
               adaptorsParams.AdaptorSoapParams.IsUseSoap)
            {
                // A web service controller exists only when the SOAP parameters ask for it;
                // otherwise every call goes over SNMP.
                kmwsCtl = KmwsDeviceController.GetController(modelName, adaptorsParams);
            }

            Lazy<IDeviceControllerFactory> deviceControllerFactory = null;

            if (IsSupportedBrand(brandName))
            {
                // The factory is set only for a supported brand; without it,
                // GetRealDeviceController yields null and GetProperty uses the local channels.
                deviceControllerFactory = OBROVIK.Utility.Ioc.IoC.Instance()?.GetLazy<IDeviceControllerFactory>();
            }

            return new DeviceController(snmpCtl, kmwsCtl, adaptorsParams, deviceControllerFactory);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the device controller, which is private because it is unnatural for external classes
        /// to construct this class directly.
        /// This class should be accessed via its factory methods GetController.
        /// </summary>
        /// <param name="snmpCtl">
        ///     Controller that speaks SNMP with the device.
        /// </param>
        /// <param name="kmwsCtl">
        ///     Controller that speaks the device web service, or null.
        /// </param>
        /// <param name="adaptorParams">
        ///     Mainly contains the IP address to the printer.
        /// </param>
        /// <param name="deviceControllerFactory">
        ///     Factory for the real device controller, or null.
        /// </param>
        private DeviceController(SnmpDeviceController snmpCtl, KmwsDeviceController kmwsCtl, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams, Lazy<IDeviceControllerFactory> deviceControllerFactory)
        {
            snmpController = snmpCtl;
            kmwsController = kmwsCtl;
            _deviceControllerFactory = deviceControllerFactory;

            // The web service controller keeps a reference back to this object.
            if (null != kmwsController)
                kmwsController.DeviceControllerProperty = this;

            this.adaptorParams = adaptorParams;
            // Both lazies defer device traffic until first use. The KMWS-mode lazy allows one
            // evaluation at a time, because it calls GetProperty itself.
            _deviceController = new Lazy<IDeviceController>(GetRealDeviceController);
            _isKmwsMode = new Lazy<bool>(IsKmwsMode, System.Threading.LazyThreadSafetyMode.ExecutionAndPublication);
        }

        /// <summary>
        ///     Destructor for the device controller.
        /// </summary>
        ~DeviceController()
        {

            // Stops the web service controller's cache-clearing loop when this object is
            // finalized.
            if (kmwsController != null)
            {
                kmwsController.TerminateClearCacheLoop();
            }

        }

        #endregion

        #region Get Property

        /// <summary>
        ///     A private helper method that chooses what Device Controller
        ///     (SNMP or WSDL) to use when making property calls.
        /// </summary>
        /// 
        /// <param name="propID">
        ///         The ID of the Property that Device Controller will
        ///         determine how to access.
        /// </param> 
        /// 
        /// <returns>
        ///     The Device Controller (SNMP or WSDL) to use when making property
        ///     calls.
        /// </returns>
        /// 
        private IDeviceController ChooseController(int propID, Hashtable additionalParams)
        {
            // With an IB-5x installed, SNMP is always used, whatever the property.
            if (adaptorParams != null) 
            {
                if (adaptorParams.AdaptorSoapParams != null && adaptorParams.AdaptorSoapParams.IsIB5xInstalled) 
                {
                    return snmpController;
                }
            }
            
            if (kmwsController == null)
                return snmpController;


            // Bit 1048576 marks a property ID that must go over SNMP.
            if ((propID & 1048576) != 0)
            {
                return snmpController;
            }

            ModelHandler mh = ModelHandler.getModelHandler();
            if (mh == null)
            {
                logger.LogError("ChooseController: Unable to get model handler.");
                // Callers that do not check for null fail on a null here; SetProperty does not
                // check.
                return null;
            }
            /*
            * We use WSDL to make the call if the following are true:
            *		- We can get a model handler.
            *		- The model handler specifies that this property IS supported (via WSDL).
            *		- The property is supported via WSDL.
            *		- The device is in KMWS mode.
            */
            string whoCare = mh.getWsdlAccess(propID, snmpController.getModel());
            // The web service channel is used only if the model table gives a value other than
            // "na" for this property, the controller supports it, and the device is in KMWS mode.
            if (whoCare != null && !whoCare.Equals("na") && kmwsController.IsPropertySupported(propID))
            {
                // Evaluating this reads property 1059575 through GetProperty on first use.
                if (_isKmwsMode.Value)
                    return kmwsController;
            }
            return snmpController;
        }

        public object GetProperty(int propID, Hashtable additionalParams)
        {
            if (this.adaptorParams != null)
            {
                // Control by factory to change real device controller isn't null. 
                if (_deviceController?.Value != null)
                {
                    try
                    {
                        var result = _deviceController.Value.GetProperty(propID, additionalParams);
                        // Wraps a non-null result in a new RequestResult; a null result is passed
                        // through unchanged.
                        return result != null ? new RequestResult(result) : result;
                    }
                    catch (PropertyNotSupportedException e)
                    {
                        // An unsupported property is logged and then retried on the SNMP or web
                        // service channel below.
                        logger.LogError(e, "GetProperty: " + e.Message);
                    }
                }
            }
            return GetPropertyImplementation(propID, additionalParams);
        }

        private object GetPropertyImplementation(int propID, Hashtable additionalParams)
        {
            // 10999 reports KMWS mode as "On" or "Off" without asking the device.
            if (propID == 10999)
            {
                return new RequestResult(kmwsController != null && kmwsController.IsKmwsMode ? "On" : "Off");
            }

            if (propID == 10998)
            {
                return new RequestResult(null);
            }

            // 10997 is a reachability probe: any SNMP reply returns 1, while no reply or a
            // connection problem throws a timeout.
            if (propID == 10997)
            {
                var snmp = VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorFactory.Instance.GetSnmpAdaptor();
                var target = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.SnmpTarget(snmpController.AllParams.AdaptorSnmpParams.ToHashtable());
                const string OID_PRODUCT_WARM_UP_DEVICE = "1.3.6.1.2.1.43.5.1.1.3.1";
                var snmpData = snmp.SendGet(target, OID_PRODUCT_WARM_UP_DEVICE);
                if (snmpData == null || snmpData.OpStatus == VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus.ConnectionProblem)
                {
                    throw new DeviceControllerTimeoutException();
                }
                return new RequestResult(1);
            }
            if ((propID & 1048576) != 0)
            {
                // Example: 1048576 + 5041 gives real ID 5041. If the web service would serve 5041,
                // a "wsdl" marker is added to the parameters, but the call itself still goes over
                // SNMP because the flag bit is set.
                int realPropId = propID - 1048576;
                if (additionalParams == null)
                {
                    additionalParams = new Hashtable();
                }
                var ctl = ChooseController(realPropId, additionalParams);
                if (ctl == kmwsController)
                {
                    additionalParams["wsdl"] = "wsdl";
                }
            }


            IDeviceController controller = ChooseController(propID, additionalParams);
            object result = controller?.GetProperty(propID, additionalParams);

            // Code to map ePrint if type to ePrintService if type depending on mail service.
            // ePrintService if type should be on when ePrint if type is on and mail service is on.
            if (propID == 1059575)
            {
                // 1059575 is turned into "On" or "Off": "On" only when the raw value is ReadOnly
                // or ReadWrite and, where adaptor parameters exist, the device is in KMWS mode.
                RequestResult ePrintIfResult = result as RequestResult;
                if (result is ErrorResult || ePrintIfResult == null || ePrintIfResult == null || ePrintIfResult.StringValue == null)
                {
                    return new RequestResult("Off");
                }
                if (!ePrintIfResult.StringValue.Equals("ReadOnly") && !ePrintIfResult.StringValue.Equals("ReadWrite"))
                {
                    return new RequestResult("Off");
                }
                if (adaptorParams == null)
                {
                    return new RequestResult("On");
                }
                return new RequestResult(kmwsController != null && kmwsController.IsKmwsMode ? "On" : "Off");
            }
            if (propID == 10350)
            {
                // 10350 is derived from six other properties and needs ERPC with a fax connection,
                // or fax on, plus either print-job fax or a fax driver, plus 10005.
                bool isErpcSettingOn = IsDepPropertyOn(10200, additionalParams);
                bool isFaxOn = IsDepPropertyOn(5076, additionalParams);
                bool isFaxConnectionOn = IsDepPropertyOn(10093, additionalParams);
                bool isPrintJobFaxAvailable = IsDepPropertyOn(10017, additionalParams);
                bool isFaxDriver = IsDepPropertyOn(10524, additionalParams);
                bool isRequiredSettingOn = IsDepPropertyOn(10005, additionalParams);

                if (((isErpcSettingOn && isFaxConnectionOn) || isFaxOn) && (isPrintJobFaxAvailable || isFaxDriver) && isRequiredSettingOn)
                    return new RequestResult("On");
                return new RequestResult("Off");
            }

            return result;
        }

        public bool IsDepPropertyOn(int propID, Hashtable additionalParams)
        {
            // Each dependent property is a separate device read.
            object result = ChooseController(propID, additionalParams)?.GetProperty(propID, additionalParams);
            RequestResult reqResult = result as RequestResult;
            if (result is ErrorResult)
            {
                return false;
            }
            // A non-error result that is not a RequestResult, or that has a null value, throws
            // here. The comparison ignores case.
            if (reqResult.getValue().ToString().ToUpper() == "ON")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        ///     A method to set an object's properties using the Device Controller.
        ///     Calling private ChooseController method to determine whether to use
        ///     SNMP or WSDL Device Controllers.
        /// </summary>
        /// 
        /// <param name="propID">
        ///     The ID of the Property to set for an object.
        /// </param> 
        /// 
        /// <param name="val">
        ///   The value to set the property to.
        /// </param>
        /// 
        /// <returns>
        ///   The result returned by the chosen controller.
        /// </returns>
        /// 
        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            return ChooseController(propID, additionalParams).SetProperty(propID, val, additionalParams);
        }

        #region IStatefulDevice Members

        public object GetProperty(int propID)
        {

            Hashtable ht = new Hashtable();
            // Single-argument reads always pass the adaptor parameters under "ADAPTOR_PARAMS".
            ht.Add("ADAPTOR_PARAMS", this.adaptorParams);
            return GetProperty(propID, ht);
        }

        public object SetProperty(int propID, object val)
        {
            // Unlike GetProperty, writes skip the factory-backed controller and the derived
            // properties.
            return ChooseController(propID, null).SetProperty(propID, val, null);
        }

        #endregion

        public void ClearCache()
        {
            if (null != snmpController)
            {
                snmpController.ClearCache();
            }
            if (null != kmwsController)
            {
                kmwsController.ClearCache();
            }
        }

        #endregion

        #region SetProperties

        /// <summary>
        ///     A method to set an object's properties using the Device Controller.
        ///     Calling private ChooseController method to determine whether to use
        ///     SNMP or WSDL Device Controllers.
        /// </summary>
        /// 
        /// <param name="props">
        ///     The IDs of the Properties to set for an object, with their values.
        /// </param> 
        /// 
        /// <returns>
        ///   The results returned by the chosen controllers.
        /// </returns>
        /// 
        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            bool wasCanceled = false;
            // Control events
            VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging.IEventManager evtManager = VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging.EventManagerFactory.GetEventManager();
            // Cancellation applies only to events carrying this device's ID. It is checked between
            // controller batches, never within one.
            VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging.GlobalEventHandler handler = (o, s) =>
            {
                if (s["device_id"].Equals(deviceId))
                {
                    wasCanceled = true;
                }
            };
            evtManager.AddHandler("DEVICE_CONTROLLER_CANCLE_EVENT", handler);


            Dictionary<IDeviceController, Dictionary<int, object>> controllerPropMap = new Dictionary<IDeviceController, Dictionary<int, object>>();
            Dictionary<IDeviceController, Dictionary<int, Hashtable>> controllerAdditionalParamsMap = new Dictionary<IDeviceController, Dictionary<int, Hashtable>>();
            foreach (var pair in props)
            {
                IDeviceController controller;
                if (additionalParams == null)
                {
                    // The alias IDs 10000002, 900000, 900001 and 900002 are routed and stored as
                    // 30000, 10321, 10420 and 10442. With explicit parameters, routing uses
                    // the key as given.
                    if (pair.Key == 10000002)
                    {
                        controller = ChooseController(30000, null);
                    }
                    else if (pair.Key == 900000)
                    {
                        controller = ChooseController(10321, null);
                    }
                    else if (pair.Key == 900001)
                    {
                        controller = ChooseController(10420, null);
                    }
                    else if (pair.Key == 900002)
                    {
                        controller = ChooseController(10442, null);
                    }
                    else
                    {
                        controller = ChooseController(pair.Key, null);
                    }
                }
                else
                {
                    // Throws if additionalParams lacks an entry for this key.
                    controller = ChooseController(pair.Key, additionalParams[pair.Key]);
                }

                if (!controllerPropMap.ContainsKey(controller))
                {
                    controllerPropMap[controller] = new Dictionary<int, object>();
                }
                if (!controllerAdditionalParamsMap.ContainsKey(controller))
                {
                    controllerAdditionalParamsMap[controller] = new Dictionary<int, Hashtable>();
                }
                if (pair.Key == 10000002)
                {
                    // Two source keys that map to the same target ID on one controller make Add
                    // throw.
                    controllerPropMap[controller].Add(30000, pair.Value);
                }
                else if (pair.Key == 900000)
                {
                    controllerPropMap[controller].Add(10321, pair.Value);
                }
                else if (pair.Key == 900001)
                {
                    controllerPropMap[controller].Add(10420, pair.Value);
                }
                else if (pair.Key == 900002)
                {
                    controllerPropMap[controller].Add(10442, pair.Value);
                }
                else
                {
                    controllerPropMap[controller].Add(pair.Key, pair.Value);
                }

                if (additionalParams == null)
                {
                    if (pair.Key == 10000002)
                    {
                        controllerAdditionalParamsMap[controller].Add(30000, null);
                    }
                    else if (pair.Key == 900000)
                    {
                        controllerAdditionalParamsMap[controller].Add(10321, null);
                    }
                    else if (pair.Key == 900001)
                    {
                        controllerAdditionalParamsMap[controller].Add(10420, null);
                    }
                    else if (pair.Key == 900002)
                    {
                        controllerAdditionalParamsMap[controller].Add(10442, null);
                    }
                    else
                    {
                        controllerAdditionalParamsMap[controller].Add(pair.Key, null);
                    }
                }
                else
                {
                    int mappedKey = pair.Key == 10000002 ? 30000 : pair.Key == 900000 ? 10321 : pair.Key == 900001 ? 10420 : pair.Key == 900002 ? 10442 : pair.Key;
                    controllerAdditionalParamsMap[controller].Add(mappedKey, additionalParams[pair.Key]);
                }

            }
            List<object> allResults = new List<object>();
            foreach (var innerPair in controllerPropMap)
            {
                // Once cancelled, the remaining batches are skipped and only the results collected
                // so far are returned.
                if (wasCanceled)
                {
                    break;
                }
                IDeviceController controller = innerPair.Key;
                // Properties routed to a null controller are dropped without any result.
                if (null != controller)
                {
                    List<object> results = controller.SetProperties(innerPair.Value, controllerAdditionalParamsMap[controller]);
                    if (results != null)
                    {
                        allResults.AddRange(results);
                    }
                }

            }

            // Not reached if a batch throws, which leaves the handler registered.
            evtManager.RemoveHandler("DEVICE_CONTROLLER_CANCLE_EVENT", handler);
            return allResults;
        }

        #endregion


        #region static methods

        /// <summary>
        /// Returns null when the object is not an error. A bare Exception, or an error with no
        /// text, maps to "UNEXPECTED_RESPONSE".
        /// </summary>
        public static string GetErrorString(object o)
        {
            if (o is DeviceControllerException)
            {
                return ((DeviceControllerException)o).Message;
            }
            else if (o is Exception)
            {
                return "UNEXPECTED_RESPONSE";
            }

            ErrorResult errorResult = o as ErrorResult;
            if (errorResult != null && errorResult.isError())
            {
                return (errorResult.ErrorString != null) ? errorResult.ErrorString : "UNEXPECTED_RESPONSE";
            }

            RequestResult requestResult = o as RequestResult;
            if (requestResult != null && requestResult.isError())
            {
                return (errorResult?.ErrorString != null) ? errorResult.ErrorString : "UNEXPECTED_RESPONSE";
            }
            return null;
        }

        #region GetDeviceGenerationEnum

        /// <summary>
        /// Gets the enum value for Device Generation.
        /// </summary>
        /// <param name="modelName">The technical name of the device that this object will speak with.</param>
        /// <returns>Enum value for Device Generation</returns>
        public static VELRITIX.Utility.DomainModel.Device.Enums.DeviceGeneration GetDeviceGenerationEnum(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                throw new ArgumentException("modelName");
            }
            var deviceGeneration = GetDeviceGeneration(modelName);
            VELRITIX.Utility.DomainModel.Device.Enums.DeviceGeneration generation;
            // An unrecognised or "Unknown" generation string becomes DeviceGeneration.Unknown.
            if (!Enum.TryParse(deviceGeneration, out generation))
            {
                generation = VELRITIX.Utility.DomainModel.Device.Enums.DeviceGeneration.Unknown;
            }

            return generation;
        }


        #endregion

        #region GetDeviceGeneration

        /// <summary>
        /// Gets the Device Generation name.
        /// </summary>
        /// <param name="modelName">The technical name of the device that this object will speak with.</param>
        /// <returns>string value for Device Generation</returns>
        public static string GetDeviceGeneration(string modelName)
        {
            // Built without adaptor parameters, so the generation comes from model data, not from
            // a live device.
            var controller = GetController(modelName);
            string deviceGeneration = "Unknown";

            try
            {
                if (controller != null)
                {
                    var result = (RequestResult)controller.GetProperty(2105152);

                    if (result != null && !result.isError())
                    {
                        if (result.VectorValue != null)
                        {
                            // Only the first vector element is used.
                            deviceGeneration = result.VectorValue[0].ToString();
                        }
                    }

                }
                else
                {
                    // Any failure is logged and gives "Unknown" rather than throwing.
                    logger.LogError("GetDeviceGeneration: " + modelName + " - Controller is NULL");
                }
            }
            catch (Exception ex)
            {
                logger.LogError("GetDeviceGeneration: Exception caught for model: " + modelName);
                logger.LogError($"GetDeviceGeneration: Exception: {ex}");
            }

            return deviceGeneration;
        }

        #endregion

      


        /// <summary>
        /// Check if the device supports LocalAuthentification.
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool CheckIfSupportsLocalAuthentification(string modelName)
        {
            try
            {
                RequestResult result = (RequestResult)GetController(modelName).GetProperty(2104361);
                // A null vector counts as support. Otherwise some entry must contain "local",
                // ignoring case.
                if (null == result.VectorValue)
                {
                    return true;
                }
                foreach (var j in result.VectorValue)
                {
                    if (j.ToString().ToLower().Contains("local"))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors give false.
                logger.LogError($"CheckIfSupportsLocalAuthentification: Exception caught: {ex}");
            }

            return false;
        }

        #region IStatefulDeviceController

        public void WakeUp()
        {
            if (null != snmpController)
            {
                snmpController.WakeUp();
            }
        }

        public VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus()
        {
            if (null != snmpController)
            {
                // Always goes over SNMP, even when the web service channel is available.
                return snmpController.GetDeviceStatus();
            }
            else
                throw new DeviceControllerException("Snmp controller is null");
        }

        #endregion



        /// <summary>
        /// Includes only one level of inner exception.
        /// </summary>
        public static System.Text.StringBuilder ExceptionInfo(string message, Exception ex)
        {
            StringBuilder stb = new StringBuilder(message).Append(":");
            stb.Append(Environment.NewLine).Append("Type: ").Append(ex.GetType().ToString());
            stb.Append(Environment.NewLine).Append("Message: ").Append(ex.Message);
            stb.Append(Environment.NewLine).Append("Source: ").Append(ex.Source);

            // Get StackTrace
            if (ex.StackTrace != null)
                stb.Append(Environment.NewLine).Append("StackTrace: ").Append(Environment.NewLine).Append(ex.StackTrace);


            // Get InnerException
            if (ex.InnerException != null)
            {
                stb.Append(Environment.NewLine).Append("Inner Type: ").Append(ex.InnerException.GetType().ToString());
                stb.Append(Environment.NewLine).Append("Inner Message: ").Append(ex.InnerException.Message);
                stb.Append(Environment.NewLine).Append("Inner Source: ").Append(ex.InnerException.Source);
                // Get StackTrace in inner exception
                if (ex.InnerException.StackTrace != null)
                    stb.Append(Environment.NewLine).Append("Inner StackTrace: ").Append(Environment.NewLine).Append(ex.InnerException.StackTrace);
            }
            return stb;
        }

        private bool IsKmwsMode()
        {
            // Reading 1059575 here runs the full GetProperty path, including the factory-backed
            // controller.
            string tmpResult = ((RequestResult)GetProperty(1059575)).StringValue;
            if (tmpResult != "On") return false;
            return true;
        }


        public object GetRequestResult(int propID)
        {
            return ((RequestResult)GetProperty(propID));
        }
        #endregion

        /// <summary>
        /// Generates the deviceController for connecting.
        /// </summary>
        /// <returns>The deviceController used for connecting to respective device.</returns>
        private IDeviceController GetRealDeviceController()
        {
            return _deviceControllerFactory?.Value?.GetController(this.adaptorParams);
        }
    }
}
