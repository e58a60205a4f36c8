/*
 * Reads four device properties through an IDeviceController at construction and caches each string
 * value in a dictionary keyed by its numeric property id. The constructor stores the controller
 * before calling the four readers, because each reader checks it for null. DefaultValuesFromDevice
 * hands out the dictionary itself, so callers see and can change the live cache.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Operators;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.UserController
{
    public class DefValueHelperClass
    {
        private IDeviceController _deviceController;
        private OperationPanelLanguageOp _operationPanelLanguage = new OperationPanelLanguageOp();

        /// <summary>
        /// Keys are the ids passed to GetProperty. Dictionary.Add rejects a key that is already
        /// present, so calling any reader a second time after construction throws
        /// ArgumentException.
        /// </summary>
        Dictionary<int, string> _defaultDeviceValues = new Dictionary<int, string>();

        public DefValueHelperClass(IDeviceController _deviceController)
        {
            this._deviceController = _deviceController;

            // With a null controller all four readers skip their work and the dictionary stays
            // empty.
            GetDefaultLanguage();
            GetDefaultScreen();
            GetDefaultScreenForFavAppl();
            GetDefaultScreenForSendFax();
        }

        public Dictionary<int, string> DefaultValuesFromDevice
        {
            get
            {
                return _defaultDeviceValues;
            }
        }

        public void GetDefaultLanguage()
        {
            if (_deviceController != null)
            {
                // The cast requires GetProperty to return a RequestResult; any other type raises
                // InvalidCastException.
                RequestResult requestResult =
                    (RequestResult)_deviceController.GetProperty(5035);

                _defaultDeviceValues.Add(5035, requestResult.StringValue);
            }
        }

        public void GetDefaultScreen()
        {
            if (_deviceController != null)
            {
                RequestResult requestResult =
                    (RequestResult)_deviceController.GetProperty(5087);

                _defaultDeviceValues.Add(5087, requestResult.StringValue);
            }
        }

        public void GetDefaultScreenForFavAppl()
        {
            if (_deviceController != null)
            {
                RequestResult requestResult =
                    (RequestResult)_deviceController.GetProperty(5151);

                _defaultDeviceValues.Add(5151, requestResult.StringValue);
            }
        }

        public void GetDefaultScreenForSendFax()
        {
            if (_deviceController != null)
            {
                RequestResult requestResult =
                    (RequestResult)_deviceController.GetProperty(5139);

                _defaultDeviceValues.Add(5139, requestResult.StringValue);
            }
        }

    }
}
