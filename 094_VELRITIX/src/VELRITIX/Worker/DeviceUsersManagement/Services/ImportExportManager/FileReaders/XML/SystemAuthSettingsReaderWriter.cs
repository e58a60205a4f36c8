/*
 * Reads and writes account lockout and password policy settings as a flat list of Property
 * elements with numeric id, type and value attributes. Read keeps values only for ids listed in
 * PasswordPolicySettingsIds and turns them into RequestResult entries. It passes that one
 * collection to AccountLockoutManager and PasswordPolicyManager, whose ExtractProperties build the
 * settings objects. Write does the reverse with fixed ids: 30200 to 30203 for lockout, and 30100
 * to 30107 plus 60371 for the policy, skipping any null value. Each section is written only when
 * its settings object exists and read only when one of its ids appears.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceUsersManagement.Services.AuthenticationManager;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using OBROVIK.Utility.Common.InternalExtensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    internal class SystemAuthSettingsReaderWriter : IXmlReaderWriter
    {
        public static readonly string OBROVIK_SYSTEM_AUTH_NAME = "DeviceSystemAuthenticationSettings";

        private readonly string fileName = "DeviceSystemAuthenticationSettings.xml";
        private readonly string propertyNode = "Property";
        private readonly string idAttribute = "id";
        private readonly string valueAttribute = "value";
        private readonly string typeAttribute = "type";
        private readonly string rootNodeName = "DeviceSystemAuthenticationSettings_v5_2";
        private readonly string trueValue = "True";
        private readonly string falseValue = "False";
        private readonly string onValue = "On";
        private readonly string offValue = "Off";

        public string NodeRootName => "DeviceSystemSettings";

        public bool Read(XDocument document, SubmitModel model)
        {
            Dictionary<int, RequestResult> readValues = new Dictionary<int, RequestResult>();

            bool isAccountLockout = false;
            bool isPasswordPolityc = false;

            // Any root name is accepted, and only children named Property, compared ignoring case,
            // are examined.
            foreach (var valueNode in document.Root.Elements())
            {
                if (!string.Equals(valueNode.Name.LocalName, propertyNode, StringComparison.OrdinalIgnoreCase)) continue;

                var idAttributeNode = valueNode.Attribute(idAttribute);

                // Properties with no id, or with an id that is not an integer, are skipped.
                if (idAttributeNode == null || !int.TryParse(idAttributeNode.Value, out int device_id)) continue;

                bool accountLockoutProperty = PasswordPolicySettingsIds.AccountLockoutProperties.Contains(device_id);
                bool passwordPolicyProperty = PasswordPolicySettingsIds.PasswordPolicProperties.Contains(device_id);

                // A section's flag is set as soon as one of its ids appears, even when that
                // property has no value attribute, so such a file still triggers extraction for
                // the section.
                isAccountLockout |= accountLockoutProperty;
                isPasswordPolityc |= passwordPolicyProperty;

                if (!accountLockoutProperty && !passwordPolicyProperty) continue;


                var valueAttributeNode = valueNode.Attribute(valueAttribute);

                // Duplicate ids keep the first value seen, and later ones are ignored.
                if (valueAttributeNode == null || readValues.ContainsKey(device_id)) continue;

                // An integer becomes an int result. Otherwise true or false text in any case
                // becomes On or Off, the same words UpdateEnable writes, and anything else stays
                // as text. For example, value True written by UpdateBool for 30103 reads back as
                // the string On, and value 5 reads back as the integer 5.
                if (int.TryParse(valueAttributeNode.Value, out int intValue))
                {
                    readValues.Add(device_id, new RequestResult(intValue));
                }
                else
                {
                    string stringValue;
                    if (bool.TryParse(valueAttributeNode.Value, out bool boolValue))
                    {
                        stringValue = boolValue ? onValue : offValue;
                    }
                    else
                    {
                        stringValue = valueAttributeNode.Value;

                    }
                    readValues.Add(device_id, new RequestResult(stringValue));
                }
            }

            // Both managers receive this same ConcurrentDictionary copy of the collected values.
            ConcurrentDictionary<int, RequestResult> resultSource = new ConcurrentDictionary<int, RequestResult>(readValues);
            if (isAccountLockout)
            {
                // SubmitAuthenticationSettings must exist before the assignment below.
                // CreateAuthenticationModel creates it only when null, so calling it in both
                // branches keeps whatever the first branch set.
                CreateAuthenticationModel(model);
                AccountLockoutManager manager = new AccountLockoutManager(null, null);
                model.SubmitAuthenticationSettings.AccountLockoutSettings = manager.ExtractProperties(resultSource);
            }

            if (isPasswordPolityc)
            {
                CreateAuthenticationModel(model);
                PasswordPolicyManager manager = new PasswordPolicyManager(null, null);
                model.SubmitAuthenticationSettings.PasswordPolicySettings = manager.ExtractProperties(resultSource);
            }
            // True when at least one Property id belonged to either section.
            return isPasswordPolityc || isAccountLockout;
        }

        public KeyValuePair<string, XDocument> Write(SubmitModel model)
        {
            XDocument doc = new XDocument();

            // Unlike the other writers, this one adds no XML declaration. The root is attached to
            // the document only after all properties are added.
            var rootNode = new XElement(rootNodeName);

            // SubmitAuthenticationSettings itself must be non-null, and only the two settings
            // objects inside it are optional.
            if (model.SubmitAuthenticationSettings.AccountLockoutSettings != null)
            {
                var accountLockout = model.SubmitAuthenticationSettings.AccountLockoutSettings;

                UpdateEnable(rootNode, 30200, accountLockout.Enable);
                UpdateInt(rootNode, 30201, accountLockout.Retries);
                UpdateInt(rootNode, 30202, accountLockout.Duration);
                UpdateString(rootNode, 30203, AccountLockoutManager.ConvertLockoutTarget(accountLockout.Target));

            }

            if (model.SubmitAuthenticationSettings.PasswordPolicySettings != null)
            {
                var passwordPolicy = model.SubmitAuthenticationSettings.PasswordPolicySettings;
                UpdateEnable(rootNode, 30100, passwordPolicy.UsePasswordPolicy);
                // When the Use flag is null or false, the age is written as 0. When it is true,
                // the stored age is written, and a null age adds no property. For example, true
                // with MaximumPasswordAge 90 gives id 30101 value 90, while false gives value 0.
                UpdateInt(rootNode, 30101, passwordPolicy.UseMaximumPasswordAge.GetValueOrDefault() ? passwordPolicy.MaximumPasswordAge : 0);
                UpdateInt(rootNode, 30102, passwordPolicy.UseMinimumPasswordLength.GetValueOrDefault() ? passwordPolicy.MinimumPasswordLength : 0);
                UpdateBool(rootNode, 30103, passwordPolicy.NoMoreTwoIdenticalCharaters);
                UpdateBool(rootNode, 60371, passwordPolicy.RejectCommonPasswords);
                UpdateBool(rootNode, 30104, passwordPolicy.AtLeastOneUppercase);
                UpdateBool(rootNode, 30105, passwordPolicy.AtLeastOneLowercase);
                UpdateBool(rootNode, 30106, passwordPolicy.AtLeastOneNumber);
                UpdateBool(rootNode, 30107, passwordPolicy.AtLeastOneSymbol);

            }

            doc.Add(rootNode);

            return new KeyValuePair<string, XDocument>(this.fileName, doc);
        }

        private void UpdateInt(XElement rootNode, int id, int? value)
        {
            UpdateRoot(rootNode, id, "integer", value);
        }

        private void UpdateEnable(XElement rootNode, int id, bool? value)
        {
            // A null input leaves valueText as null, so UpdateRoot adds no property for that id.
            string valueText = null;
            if (value.HasValue)
            {
                valueText = value.Value ? onValue : offValue;
            }
            UpdateRoot(rootNode, id, "string", valueText);

        }

        /// <summary>
        /// Writes True or False with type boolean, while UpdateEnable writes On or Off with type
        /// string. Read turns both forms into On or Off.
        /// </summary>
        private void UpdateBool(XElement rootNode, int id, bool? value)
        {
            string valueText = null;
            if (value.HasValue)
            {
                valueText = value.Value ? trueValue : falseValue;
            }

            UpdateRoot(rootNode, id, "boolean", valueText);


        }

        private void UpdateString(XElement rootNode, int id, string value)
        {
            UpdateRoot(rootNode, id, "string", value);
        }

        private void UpdateRoot(XElement rootNode, int id, string type, object value)
        {
            // Null values are dropped here, so each Update helper can pass null to leave its
            // property out.
            if (value == null) return;

            var node = new XElement(propertyNode);
            node.SetAttributeValue(idAttribute, id);
            node.SetAttributeValue(typeAttribute, type);
            // SetAttributeValue turns the int or string into attribute text, so ids and integers
            // appear as plain decimal digits.
            node.SetAttributeValue(valueAttribute, value);
            rootNode.Add(node);
        }

        /// <summary>
        /// Creates the container only when it is missing, so settings already on the model are
        /// kept.
        /// </summary>
        private void CreateAuthenticationModel(SubmitModel model)
        {
            if (model.SubmitAuthenticationSettings == null)
            {
                model.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
            }
        }
    }
}
