using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     Device controller that speaks the device web service (KMWS). It answers only the
    ///     properties registered in its property table; DeviceController sends every other
    ///     property over SNMP.
    /// </summary>
    public partial class KmwsDeviceController : IMultiSetStatefulDeviceController
    {
        /// <summary>
        /// Property ID whose value tells whether the device runs in KMWS mode ("On"/"Off").
        /// </summary>
        private const int KMWS_MODE_PROPERTY_ID = 1059575;

        private readonly string modelName;
        private readonly AdaptorParams adaptorParams;
        private readonly Dictionary<int, KmwsProperty> properties = new Dictionary<int, KmwsProperty>();
        private readonly Dictionary<int, object> cache = new Dictionary<int, object>();
        private volatile bool clearCacheLoopTerminated;

        /// <summary>
        ///     Factory method: a web service controller for the given model and device.
        /// </summary>
        public static KmwsDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new KmwsDeviceController(modelName, adaptorParams);
        }

        private KmwsDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            this.modelName = modelName;
            this.adaptorParams = adaptorParams;
        }

        /// <summary>
        /// ID of the device this controller speaks with.
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// True while several settings are sent to the device as one batch.
        /// </summary>
        public bool MultiSetMode { get; set; }

        /// <summary>
        /// The device controller that owns this one.
        /// </summary>
        public DeviceController DeviceControllerProperty { get; set; }

        public string IpAddress
        {
            get { return adaptorParams?.AdaptorSoapParams?.Address; }
        }

        /// <summary>
        /// True when SOAP is to be used and the owning controller reports KMWS mode as "On".
        /// </summary>
        public bool IsKmwsMode
        {
            get
            {
                if (adaptorParams?.AdaptorSoapParams == null || !adaptorParams.AdaptorSoapParams.IsUseSoap)
                    return false;
                return DeviceControllerProperty?.GetProperty(KMWS_MODE_PROPERTY_ID) is RequestResult res
                    && res.IsSuccess() && "On".Equals(res.StringValue);
            }
        }

        /// <summary>
        /// True when the property table holds any web service property.
        /// </summary>
        public bool HasWsdProperties
        {
            get
            {
                lock (properties)
                {
                    return properties.Count > 0;
                }
            }
        }

        /// <summary>
        /// True when SOAP is to be used and the device's web service port accepts a connection
        /// within the SOAP timeout (milliseconds).
        /// </summary>
        public bool IsWsdConnected()
        {
            var soapParams = adaptorParams?.AdaptorSoapParams;
            if (soapParams == null || !soapParams.IsUseSoap || string.IsNullOrEmpty(soapParams.Address))
                return false;
            try
            {
                using (var client = new System.Net.Sockets.TcpClient())
                {
                    return client.ConnectAsync(soapParams.Address, soapParams.SoapPort).Wait(soapParams.SoapTimeout) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the property table has an entry for the property.
        /// </summary>
        public bool IsPropertySupported(int propID)
        {
            lock (properties)
            {
                return properties.ContainsKey(propID);
            }
        }

        /// <summary>
        /// Adds a property definition to the table of properties this controller answers.
        /// </summary>
        public void AddProperty(KmwsProperty property)
        {
            lock (properties)
            {
                properties[property.ID] = property;
            }
        }

        public object GetProperty(int propID)
        {
            return GetProperty(propID, null);
        }

        public object GetProperty(int propID, Hashtable additionalParams)
        {
            lock (cache)
            {
                if (additionalParams == null && cache.TryGetValue(propID, out object cached))
                    return cached;
            }
            if (!IsPropertySupported(propID))
                return Error(Operator_Fields.OP_NOT_SUPPORTED);
            return Error(Operator_Fields.OP_NOT_INITIALIZED);
        }

        public object SetProperty(int propID, object val)
        {
            return SetProperty(propID, val, null);
        }

        public object SetProperty(int propID, object val, Hashtable additionalParams)
        {
            ClearCache();
            if (!IsPropertySupported(propID))
                return Error(Operator_Fields.OP_NOT_SUPPORTED);
            return Error(Operator_Fields.OP_NOT_INITIALIZED);
        }

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            var results = new List<object>();
            foreach (KeyValuePair<int, object> prop in props)
            {
                Hashtable param = null;
                additionalParams?.TryGetValue(prop.Key, out param);
                results.Add(SetProperty(prop.Key, prop.Value, param));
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
        /// Stops the periodic cache clearing; the cache is emptied one last time.
        /// </summary>
        public void TerminateClearCacheLoop()
        {
            clearCacheLoopTerminated = true;
            ClearCache();
        }

        /// <summary>
        /// The web service has no wake-up call; the device is woken over SNMP.
        /// </summary>
        public void WakeUp()
        {
            DeviceControllerProperty?.WakeUp();
        }

        public VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus()
        {
            if (DeviceControllerProperty == null)
                throw new DeviceControllerException("Snmp controller is null");
            return DeviceControllerProperty.GetDeviceStatus();
        }

        private static RequestResult Error(int error)
        {
            var result = new RequestResult();
            result.setError(error);
            return result;
        }
    }
}
