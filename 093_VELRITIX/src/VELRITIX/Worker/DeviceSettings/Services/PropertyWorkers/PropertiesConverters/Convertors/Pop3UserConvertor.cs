/*
 * Converts POP3 users so that their passwords stay protected outside the device exchange. Parsing
 * XML and reading the property both protect the password with EncryptionDesHelper(true). Before a
 * list is set, each password is unprotected with EncryptionDesHelper(false).
 */
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors.BaseConvertors;
using OBROVIK.Utility.Common.Security;
using System.Collections.Generic;
using System.Xml;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.PropertiesConverters.Convertors
{
    class Pop3UserConvertor : SimpleArrayObjectConvertor<POP3User>
    {
        protected override POP3User CreateModelFrom(XmlDocument doc)
        {
            var result = new POP3User();
            ((BaseDeviceControllerType)result).ParceXmlElement(doc.DocumentElement);

            // The password parsed from device XML is protected before the model leaves this
            // converter.
            var helper = new EncryptionDesHelper(true);
            result.Password = helper.Protect(result.Password, true);

            return result;
        }

        internal override void CreateSetValueModeifyModel(List<POP3User> models)
        {
            // This is the reverse step: each incoming protected password is unprotected in place
            // before the models are used for the set.
            var helper = new EncryptionDesHelper(false);
            foreach (var model in models)
            {
                model.Password = helper.Unprotect(model.Password);
            }
        }

        internal override void GetPropertyModeifyModel(POP3User model)
        {
            var helper = new EncryptionDesHelper(true);
            model.Password = helper.Protect(model.Password, true);
        }
    }
}
