using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     Device controller that reads and writes properties through the operators that the
    ///     model tables name for each property ID (SNMP and the other local channels).
    /// </summary>
    public class SnmpDeviceController : IDeviceController
    {
        private static readonly ILogger<SnmpDeviceController> logger
            = OBROVIK.Utility.Common.Log.Logger.Create<SnmpDeviceController>();

        /// <summary>
        /// Property ID of the device state text ("Ready", "Paper Jam", ...).
        /// </summary>
        private const int DEVICE_STATE_PROPERTY_ID = 5001;

        /// <summary>
        /// How many times WakeUp asks the device before giving up.
        /// </summary>
        private const int WAKE_UP_TRIES = 3;

        private readonly string modelName;
        private readonly AdaptorParams adaptorParams;
        private readonly Dictionary<int, object> cache = new Dictionary<int, object>();

        /// <summary>
        ///     Factory method: a controller for the given model that speaks with the device
        ///     described by the adaptor parameters.
        /// </summary>
        public static SnmpDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new SnmpDeviceController(modelName, adaptorParams);
        }

        /// <summary>
        ///     Constructor used by MOClassFactory: (model name, adaptor parameters).
        /// </summary>
        public SnmpDeviceController(string modelName, object initparam)
        {
            this.modelName = modelName;
            adaptorParams = initparam as AdaptorParams
                ?? (initparam is Hashtable table ? new AdaptorParams(table) : null);
        }

        /// <summary>
        /// ID of the device this controller speaks with.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// All adaptor parameters (SNMP, FTP, TCP, SOAP, login) of the device.
        /// </summary>
        public AdaptorParams AllParams
        {
            get { return adaptorParams; }
        }

        public string IpAddress
        {
            get { return adaptorParams?.AdaptorSnmpParams?.Address; }
        }

        /// <summary>
        /// The model name the controller was created for.
        /// </summary>
        public string getModel()
        {
            return modelName;
        }

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        public object GetProperty(int propID, Hashtable additionalParams)
        {
            // Only plain reads (no extra parameters) are kept until ClearCache or a write.
            if (additionalParams == null)
            {
                lock (cache)
                {
                    if (cache.TryGetValue(propID, out object cached))
                        return cached;
                }
            }

            RequestResult result = Run(propID, op => op.GetProperty(additionalParams));
            if (additionalParams == null && result != null && result.IsSuccess())
            {
                lock (cache)
                {
                    cache[propID] = result;
                }
            }
            return result;
        }

        public object SetProperty(int propID, object val)
        {
            return SetProperty(propID, val, null);
        }

        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            ClearCache();
            return Run(propID, op => op.SetProperty(additionalParams, val));
        }

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            return SetEach(DeviceID, props, additionalParams, SetProperty);
        }

        /// <summary>
        /// Sets each property with its additional parameters through setProperty. The callers (the
        /// set result converters) read each write's outcome as a ResultEventArgs: the property,
        /// whether it was set, and the error text.
        /// </summary>
        internal static List<object> SetEach(string deviceId, Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams,
            Func<int, object, Hashtable, object> setProperty)
        {
            var results = new List<object>();
            foreach (KeyValuePair<int, object> prop in props)
            {
                Hashtable param = null;
                additionalParams?.TryGetValue(prop.Key, out param);
                var result = setProperty(prop.Key, prop.Value, param) as RequestResult;
                results.Add(new ResultEventArgs
                {
                    DeviceID = deviceId,
                    ProperyID = prop.Key,
                    Result = result != null && !result.isError(),
                    Reason = result?.ErrorString
                });
            }
            return results;
        }

        public void ClearCache()
        {
            lock (cache)
            {
                cache.Clear();
            }
        }

        /// <summary>
        /// Asks the device for its state until it answers; a device that never answers cannot be
        /// woken up.
        /// </summary>
        public void WakeUp()
        {
            for (int i = 0; i < WAKE_UP_TRIES; i++)
            {
                if (Run(DEVICE_STATE_PROPERTY_ID, op => op.GetProperty(null)) is RequestResult res && res.IsSuccess())
                    return;
            }
            throw new DeviceControllerCannotWakeUpException("Device " + IpAddress + " does not answer.");
        }

        public VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus()
        {
            var res = Run(DEVICE_STATE_PROPERTY_ID, op => op.GetProperty(null));
            if (res == null || !res.IsSuccess() || string.IsNullOrEmpty(res.getValue() as string))
                return VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus.NotConnected;
            return VELRITIX.Utility.DomainModel.Device.DeviceStatuses.Map((string)res.getValue());
        }

        /// <summary>
        /// Builds the operator the model tables name for the property, gives it its target and
        /// adaptor, runs the call and frees the adaptor again.
        /// </summary>
        private RequestResult Run(int propID, Func<Operator, RequestResult> call)
        {
            ModelHandler handler = ModelHandler.getModelHandler();
            string operatorName = handler?.getOperatorName(propID);
            Type operatorType = operatorName == null ? null : Type.GetType(operatorName);
            if (operatorType == null)
            {
                logger.LogDebug("No operator for property {0}.", propID);
                return Error(Operator_Fields.OP_NOT_SUPPORTED);
            }

            var op = (Operator)Activator.CreateInstance(operatorType);
            op.SetPropertyID(propID);
            int initResult = op.init(modelName, propID);
            if (initResult != Operator_Fields.OP_NO_ERROR)
                return Error(initResult);

            Adaptor adaptor = null;
            string[] adaptorTypes = op.GetAdaptorType();
            if (adaptorTypes != null && adaptorTypes.Length > 0)
            {
                AdaptorFactory factory = AdaptorFactory.Instance;
                adaptor = factory.GetAdaptor(adaptorTypes[0]);
                op.SetTarget(factory.GetTarget(adaptorTypes[0], adaptorParams?.ToHashtable()));
                op.SetAdaptor(adaptor);
            }
            try
            {
                return call(op);
            }
            finally
            {
                if (adaptor != null)
                    AdaptorFactory.Instance.FreeAdaptor(adaptor);
            }
        }

        /// <summary>
        /// A failure as the operators answer one (an ErrorResult, which the callers test for).
        /// </summary>
        private static RequestResult Error(int error)
        {
            var result = new ErrorResult();
            result.setError(error);
            return result;
        }
    }
}
