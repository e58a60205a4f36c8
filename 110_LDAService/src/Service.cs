/*
 * Declares the WCF contract a client uses to list printers, read and write numbered printer
 * properties, clear cached data and fetch a per-printer last error, plus an enum of named error
 * values.
 */
using System.ServiceModel;
using System.Collections.Generic;

namespace LDAService {
    /// <summary>
    /// Values are grouped by the digit after 0x00 (1, 2 or 3), with a small code in the low digits;
    /// KERR_NO_ERROR is zero.
    /// </summary>
    public enum LDAErrors {
        KERR_NO_ERROR = 0x00000000,
        KERR_NOT_SUPPORTED = 0x00100001,
        KERR_PROPERTY_NOT_SUPPORTED = 0x00100002,
        KERR_LOADING_MODEL = 0x00100004,
        KERR_NO_LANG_MON = 0x00200001,
        KERR_INVALID_PRINTER = 0x00200002,
        KERR_CREATING_MAILSLOT = 0x00200004,
        KERR_GENERIC_FAILURE = 0x00200008,
        KERR_OPERATION_TIMEOUT = 0x00200016,
        KERR_NO_SUCH_NAME = 0x00200032,
        KERR_INVALID_ARGUMENT = 0x00300002,
        KERR_NO_PRINTER = 0x00300004
    }

    [ServiceContract]
    public interface ILDAService {
        [OperationContract]
        List<string> EnumeratePrinters();

        [OperationContract]
        string GetProperty(string printerID, int propertyID, string additionalParameters);

        [OperationContract]
        string SetProperty(string printerID, int propertyID, string value, string additionalParameters);

        [OperationContract]
        int GetLastError(string printerID);
    
        [OperationContract]
        void ClearCache(string printerID, string additionalParameters);

        [OperationContract]
        List<int> GetSupportedProperties();
    }
}
