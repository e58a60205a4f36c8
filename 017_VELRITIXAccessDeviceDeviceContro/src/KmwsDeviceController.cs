using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.SOAP.SoapAdapters;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    ///     Device controller that speaks the device web service (KMWS). It answers only the
    ///     properties registered in its property table, which it fills from the model's logic
    ///     table (a logic entry's web service entry, e.g. message_board_list.Information): the
    ///     SOAP adapter that has get_/set_ of the entry is called, signed in, and the value read
    ///     from (or set in) the path that follows the entry. DeviceController sends every other
    ///     property over SNMP.
    /// </summary>
    public partial class KmwsDeviceController : IMultiSetStatefulDeviceController
    {
        private const string SOAP_URL_PLACEHOLDER = "http://127.0.0.1:9090";
        private static readonly ILogger<KmwsDeviceController> Log = OBROVIK.Utility.Common.Log.Logger.Create<KmwsDeviceController>();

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
        /// True when SOAP is to be used and the device's web service port answers. The owning
        /// controller's KMWS mode (1059575) asks this after the model's UI attribute, so this
        /// must not ask it back.
        /// </summary>
        public bool IsKmwsMode
        {
            get { return IsWsdConnected(); }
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
        /// within the SOAP timeout (seconds, as the SOAP clients take it).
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
                    return client.ConnectAsync(soapParams.Address, soapParams.SoapPort).Wait(TimeSpan.FromSeconds(soapParams.SoapTimeout)) && client.Connected;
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
                if (!properties.ContainsKey(propID) && ModelHandler.getModelHandler()?.getWsdlEntry(propID, modelName) is string entry)
                {
                    properties[propID] = new KmwsProperty { ID = propID, TorlelinPro = entry };
                }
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
            return Call(properties[propID], "get_", null);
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
            return Call(properties[propID], "set_", val);
        }

        /// <summary>
        /// Calls get_ (value null) or set_ of the property's web service entry on the SOAP adapter
        /// that has it, signed in to the device: a read answers the value at the path that follows
        /// the entry, a write sets the value in the request's property of the path's last name.
        /// Any answer other than SUCCESS, and any exception, is an error.
        /// </summary>
        private object Call(KmwsProperty property, string verb, object value)
        {
            string[] path = property.TorlelinPro.Split('.');
            var method = typeof(KmwsDeviceController).Assembly.GetTypes()
                .Where(type => type.Namespace == typeof(IMultisetAdjustable).Namespace && typeof(SoapClientService).IsAssignableFrom(type))
                .Select(type => type.GetMethod(verb + path[0]))
                .FirstOrDefault(found => found != null);
            if (method == null)
                return Error(Operator_Fields.OP_NOT_SUPPORTED);

            var loginController = LoginController.LoginController.GetLoginController(adaptorParams, modelName, DeviceID);
            Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY token = null;
            try
            {
                token = loginController.Login().UserToken;
                if (token == null)
                    return Error(Operator_Fields.OP_AUTHENTICATION_ERROR);
                var adapter = (SoapClientService)Activator.CreateInstance(method.DeclaringType);
                adapter.Url = adapter.Url.Replace(SOAP_URL_PLACEHOLDER, adaptorParams.AdaptorSoapParams.Uri);
                adapter.Timeout = adaptorParams.AdaptorSoapParams.SoapTimeout;
                method.DeclaringType.GetProperty("UserToken").SetValue(adapter, token);
                if (adapter is IMultisetAdjustable multiset)
                    multiset.IsMultiset = MultiSetMode;

                object request = Activator.CreateInstance(method.GetParameters()[0].ParameterType);
                if (value != null)
                    request.GetType().GetProperty(path[path.Length - 1]).SetValue(request, value);
                object answer = method.Invoke(adapter, new[] { request });
                if (!"SUCCESS".Equals(answer?.GetType().GetProperty("result")?.GetValue(answer)?.ToString()))
                    return Error(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                if (value != null)
                    return new RequestResult(value);
                foreach (string name in path.Skip(1))
                    answer = answer?.GetType().GetProperty(name)?.GetValue(answer);
                return new RequestResult(answer);
            }
            catch (Exception e)
            {
                Log.LogError(e, "Call(): {0}{1} of property {2} failed", verb, path[0], property.ID);
                return Error(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            finally
            {
                if (token != null)
                    loginController.Logout(token);
            }
        }

        public List<object> SetProperties(Dictionary<int, object> props)
        {
            return SetProperties(props, null);
        }

        public List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, Hashtable> additionalParams)
        {
            return SnmpDeviceController.SetEach(DeviceID, props, additionalParams, SetProperty);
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
