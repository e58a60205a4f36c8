/*
 * Declares the contracts for working with devices: a controller that reads and writes numbered
 * properties on one device, a factory that builds controllers from adaptor parameters, a USB
 * controller addressed by serial strings, and a discoverer of local device agents. Callers get
 * implementations from IDeviceControllerFactory and then work only through these interfaces.
 */
using System.Net;
using OBROVIK.Utility.Ioc;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Usb;
using VELRITIX.AccessDevice.DeviceController.Operators;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.AccessDevice.DeviceController.CCA;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// 
    /// </summary>
    public interface IDeviceController
    {
        // Get Property


        object GetProperty(int propID, System.Collections.Hashtable additionalParams);

        /// <summary>
        /// 指定したアドレスのプリンタにプロパティ値を設定する
        /// </summary>
        /// <param name="propID"></param>
        /// <param name="val"></param>
        /// <param name="additionalParams"></param>
        /// <returns></returns>
        object SetProperty(int propID, object val, System.Collections.Hashtable additionalParams);

        /// <summary>
        /// Same as the overload above, without the extra parameter table.
        /// </summary>
        object GetProperty(int propID);

        /// <summary>
        /// 指定したアドレスのプリンタにプロパティ値を設定する
        /// </summary>
        /// <param name="propID"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        object SetProperty(int propID, object val);

        void ClearCache();

        /// <summary>
        /// Sets several properties in one call, keyed by property id; the second overload takes a
        /// parameter table for each id from a second dictionary with the same keys.
        /// </summary>
        List<object> SetProperties(Dictionary<int, object> props);
        List<object> SetProperties(Dictionary<int, object> props, Dictionary<int, System.Collections.Hashtable> additionalParams);

        void WakeUp();

        VELRITIX.Utility.DomainModel.Device.Enums.DeviceStatus GetDeviceStatus();

        string IpAddress { get; }

    }

    /// <summary>
    /// Adds a read-write MultiSetMode flag that is kept on the controller object between calls.
    /// </summary>
    public interface IMultiSetStatefulDeviceController : IDeviceController
    {
        bool MultiSetMode { get; set; }
    }

    /// <summary>
    /// 
    /// </summary>
    public interface IDeviceControllerFactory
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="adaptorParams"></param>
        /// <returns></returns>
        IDeviceController GetController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams);

        /// <summary>
        /// The GetUsbController overloads differ in result: this one returns an IFmaUsbController
        /// for devices named by serial, and the one below an IDeviceController for one device
        /// chosen by serial and MAC address.
        /// </summary>
        IFmaUsbController GetUsbController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams);

        IDeviceController GetUsbController(VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams, string serial, string macAddress);

        /// <summary>
        /// Counterpart, without a factory context, of the context-taking GetDiscoverer below.
        /// </summary>
        ILocalAgentDiscoverer GetDiscoverer(DeviceConnectionParams adaptorParams, string fmaRangedIpAddress);

        /// <summary>
        /// The USB controller, built within the given factory context.
        /// </summary>
        IFmaUsbController GetUsbController(DeviceControllerFactoryContext context, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams);

        /// <summary>
        /// The local agent discoverer, built within the given factory context.
        /// </summary>
        ILocalAgentDiscoverer GetDiscoverer(DeviceControllerFactoryContext context, DeviceConnectionParams adaptorParams, string fmaRangedIpAddress);
    }

    /// <summary>
    /// 
    /// </summary>
    public interface IFmaUsbController
    {
        /// <summary>
        /// Each query names its device by a serial string, and GetDeviceStatus here returns object
        /// rather than the DeviceStatus enum that IDeviceController uses.
        /// </summary>
        IEnumerable<string> GetSerialNumbers();
        object GetProperty(string serial, int devProperty);
        object GetDeviceStatus(string serial);
    }

    /// <summary>
    /// ローカルデバイスエージェントを発見するためのインターフェース。
    /// </summary>
    public interface ILocalAgentDiscoverer
    {
        /// <summary>
        /// 管理対象の機器が存在するネットワークセグメント上のローカルデバイスエージェントを発見する。
        /// </summary>
        /// <returns>発見したローカルデバイスエージェントのIPアドレスの列挙。一つも発見しなかった場合の返り値として空の列挙を返す。</returns>
        IEnumerable<IPAddress> Discover();
    }
}
