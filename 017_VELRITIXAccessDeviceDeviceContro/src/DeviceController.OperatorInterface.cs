using System.Linq;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using VELRITIX.Utility.DomainModel.Common;
using OBROVIK.Utility.Resources;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ws;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Note;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Dns;

using VELRITIX.AccessDevice.DeviceController.Operators;
using VELRITIX.AccessDevice.DeviceController.TorlelinServices;

using VELRITIX.Utility.DomainModel.Device.Cloud;
using VELRITIX.AccessDevice.DeviceController.CCA;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceProperty;

namespace VELRITIX.AccessDevice.DeviceController
{
    /// <summary>
    /// 
    /// </summary>
    public enum OperatorResponce
    {
        /// <summary>
        /// Operator result codes. Only NO_ERROR is 0; the other values are fixed codes that must
        /// not be renumbered.
        /// </summary>
        NO_ERROR                = 0,
        NOT_SUPPORTED           = 33693700,
        INVALID_PARAMETER       = 33701893,
        NOT_INITIALIZED         = 33685510,
        AUTHENTICATION_ERROR    = 33718279,
        TIMEOUT                 = 16912392,
        UNEXPECTED_RESPONSE     = 33685513,
        FILE_NOT_FOUND          = 16908298,
        INSTANCE_NOT_FOUND      = 16908299,
        READ_ONLY               = 33685516,
        // No caller fixes the two codes below; only their names are matched (ErrorString).
        OPE_LOGIN_ALREADY_LOGIN = 0x7B0C,
        OPE_LOGIN_LOCKEDOUT     = 0x7B0D,
    }

    /// <summary>
    /// This interface needs to be implemented by all Operator classes
    /// Every Operator class must contain following functions and behave accordingly.
    /// </summary>
    public interface Operator
    {
        /// <summary>
        /// Using this function, target can be specified along with several parameters.
        /// Note that this function must be called prior to every GetProperty or
        /// SetProperty call.
        /// If Target is not specified, Operator class cannot behave correctly.
        /// </summary>
        /// <param name="target">target printer.</param>
        void SetTarget(Target target);

        /// <summary>
        /// Returns adaptor type it intends to use when operating property.
        /// It is typically defined as SNMP or LPD in the class.
        /// </summary>
        /// <returns></returns>
        string[] GetAdaptorType();

        /// <summary>
        /// Provide adaptor object it intends to use.
        /// </summary>
        /// <param name="adaptor"></param>
        void SetAdaptor(Adaptor adaptor);

        /// <summary>
        /// Specify the ID property (devProp) though which even 
        /// Target can not be accessed.
        /// </summary>
        /// <param name="propID"></param>
        void SetPropertyID(int propID);

        /// <summary>
        /// Resolve OID from modelname for GetProperty and SetProperty.
        /// </summary>
        /// <param name="modelName">model name used for OID resolution</param>
        /// <param name="propID">Property Name</param>
        /// <returns></returns>
        int init(string modelName, int propID);

        /// <summary>
        /// Behaves same as GetProperty(int propID) {...} call in DeviceController
        /// </summary>
        /// <param name="idparam">idparam is same as propID.</param>
        /// <returns>return possibly with mediator, or variable</returns>
        RequestResult GetProperty(object idparam);

        /// <summary>
        /// Behaves same as SetProperty(int propID, object val) {...} call in DeviceController
        /// propID
        /// </summary>
        /// <param name="idparam">idparam is same as propID</param>
        /// <param name="value">property value being set</param>
        /// <returns>return possibly with mediator, or variable</returns>
        RequestResult SetProperty(object idparam, object value);
    }
}
