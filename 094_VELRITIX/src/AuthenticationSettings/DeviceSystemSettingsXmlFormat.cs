/*
 * Maps device system authentication settings between an XML document of Property elements and a
 * SubmitModel, in both directions. ValidateDocument scans the root's Property elements and keeps
 * the values whose ids belong to the account lockout or password policy id sets. It hands them to
 * the matching extractor, which fills SubmitAuthenticationSettings, creating that container when
 * absent. ToKeyedDocument goes the other way: it writes one Property element per non-null setting
 * under a versioned root and pairs the document with its file name. All element writing funnels
 * through the four-argument WriteSettingsProperty overload, which drops null values, so absent
 * settings produce no element.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceSettings.Services;
using PropertiesInfo = VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;

namespace AuthenticationSettings;

/// <summary>
/// Provide ability to export device system authentication settings.
/// </summary>
/// <seealso cref="ISubmitDocumentMapper" />
[SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "Export job, need to call various services")]
internal class DeviceSystemSettingsXmlFormat : ISubmitDocumentMapper
{
    /// <summary>
    /// The format name.
    /// </summary>
    public static readonly string FormatName = "DeviceSystemAuthenticationSettings";

    private readonly string _settingsName = "DeviceSystemAuthenticationSettings.xml";
    private readonly string _propertyName = "Property";
    private readonly string _idAttribute = "id";
    private readonly string _valueAttribute = "value";
    private readonly string _typeAttribute = "type";
    private readonly string _rootPropertyName = "DeviceSystemAuthenticationSettings_v5_2";
    private readonly string _booleanTrue = "True";
    private readonly string _booleanFalse = "False";
    private readonly string _onString = "On";
    private readonly string _offString = "Off";

    /// <inheritdoc />
    [SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling", Justification = "Export need to do a lot of conversion, maybe upper not to need all classes")]
    public bool ValidateDocument(XDocument item, SubmitModel submitModel)
    {
        // Dictionary to store processed values with their value types
        var processedValues = new Dictionary<int, RequestResult>();
        // Each flag turns true as soon as one id from its set appears, even if that element has no
        // value attribute. The flags decide which extractors run and what the method returns.
        bool accountLockoutProperties = false;
        bool passwordPolicySettings = false;

        foreach (var xElement in item.Root.Elements())
        {
            // Element names are matched ignoring case, so property and PROPERTY both count; other
            // children of the root are skipped.
            if (string.Equals(xElement.Name.LocalName, _propertyName, StringComparison.OrdinalIgnoreCase))
            {
                var idAttribute = xElement.Attribute(_idAttribute);
                // Elements with a missing or non-integer id are ignored rather than failing the
                // whole document.
                if (idAttribute != null && int.TryParse(idAttribute.Value, out int propertyId))
                {
                    // An id found in both sets is counted for both flags, and its value is stored
                    // once and read by both extractors.
                    var isAccountLockout = PropertiesInfo.PasswordPolicySettingsIds.AccountLockoutProperties.Contains(propertyId);
                    var isPasswordPolicy = PropertiesInfo.PasswordPolicySettingsIds.PasswordPolicProperties.Contains(propertyId);
                    accountLockoutProperties |= isAccountLockout;
                    passwordPolicySettings |= isPasswordPolicy;
                    if (isAccountLockout || isPasswordPolicy)
                    {
                        var valueAttribute = xElement.Attribute(_valueAttribute);
                        // When an id repeats, the first element that carries a value wins and
                        // later ones are ignored.
                        if (valueAttribute != null && !processedValues.ContainsKey(propertyId))
                        {
                            // The parsing order matters: a value is tried as an integer first,
                            // then as a boolean (bool.TryParse accepts true or false in any case),
                            // and otherwise kept as raw text. For example value="5" becomes an
                            // integer result and value="Off" stays the string "Off".
                            if (int.TryParse(valueAttribute.Value, out int intValue))
                            {
                                processedValues.Add(propertyId, new RequestResult(intValue));
                            }
                            else if (bool.TryParse(valueAttribute.Value, out bool boolValue))
                            {
                                string boolString = boolValue ? _onString : _booleanFalse;
                                processedValues.Add(propertyId, new RequestResult(boolString));
                            }
                            else
                            {
                                processedValues.Add(propertyId, new RequestResult(valueAttribute.Value));
                            }
                        }
                    }
                }
            }
        }
        // The extractors take a ConcurrentDictionary, so the collected values are copied into one,
        // and both extractors read that same copy.
        var dictionary = new ConcurrentDictionary<int, RequestResult>(processedValues);
        if (accountLockoutProperties)
        {
            // Creates SubmitAuthenticationSettings only when it is absent, so settings already on
            // the model survive.
            EnsureSubmitAuthenticationSettings(submitModel);
            // The extractor is built with null for both constructor arguments; only
            // ExtractProperties on the collected values is used here.
            var accountLockoutExporter = new AccountLockoutExtractor(null, null);
            submitModel.SubmitAuthenticationSettings.AccountLockoutSettings = accountLockoutExporter.ExtractProperties(dictionary);
        }
        if (passwordPolicySettings)
        {
            EnsureSubmitAuthenticationSettings(submitModel);
            var passwordPolicyExporter = new PasswordPolicyExtractor(null, null);
            submitModel.SubmitAuthenticationSettings.PasswordPolicySettings = passwordPolicyExporter.ExtractProperties(dictionary);
        }

        // True when any lockout or password policy id was seen, even if no value could be read; a
        // document with ids from neither set is reported as not matching this format.
        return accountLockoutProperties || passwordPolicySettings;
    }

    /// <inheritdoc />
    public KeyValuePair<string, XDocument> ToKeyedDocument(SubmitModel item)
    {
        var document = new XDocument();

        // The root name carries a version suffix, and no XML declaration is added to this
        // document.
        var rootElement = new XElement(_rootPropertyName);

        // SubmitAuthenticationSettings must be non-null here. Each settings group is written only
        // when present, and its properties appear in the order of the calls below.
        if (item.SubmitAuthenticationSettings.AccountLockoutSettings != null)
        {
            AccountLockoutSettings accountLockoutSettings = item.SubmitAuthenticationSettings.AccountLockoutSettings;
            WriteSettingsProperty(rootElement, 30200, accountLockoutSettings.Enable);
            WriteSettingsProperty(rootElement, 30201, accountLockoutSettings.Retries);
            WriteSettingsProperty(rootElement, 30202, accountLockoutSettings.Duration);
            WriteSettingsProperty(rootElement, 30203, AccountLockoutExtractor.ToTargetName(accountLockoutSettings.Target));
        }

        if (item.SubmitAuthenticationSettings.PasswordPolicySettings != null)
        {
            PasswordPolicySettings passwordPolicySettings = item.SubmitAuthenticationSettings.PasswordPolicySettings;
            WriteSettingsProperty(rootElement, 30100, passwordPolicySettings.UsePasswordPolicy);
            // When the use flag is false or null, GetValueOrDefault yields false and 0 is written
            // instead of the stored value. For example, UseMaximumPasswordAge null with
            // MaximumPasswordAge 90 produces value="0".
            WriteSettingsProperty(rootElement, 30101, passwordPolicySettings.UseMaximumPasswordAge.GetValueOrDefault() ? passwordPolicySettings.MaximumPasswordAge : 0);
            WriteSettingsProperty(rootElement, 30102, passwordPolicySettings.UseMinimumPasswordLength.GetValueOrDefault() ? passwordPolicySettings.MinimumPasswordLength : 0);
            // These flags go through the boolean writer, giving True/False with type boolean. The
            // bool overload of WriteSettingsProperty instead gives On/Off with type string. A null
            // flag writes no element.
            WriteBooleanSettingsProperty(rootElement, 30103, passwordPolicySettings.NoMoreTwoIdenticalCharaters);
            WriteBooleanSettingsProperty(rootElement, 60371, passwordPolicySettings.RejectCommonPasswords);
            WriteBooleanSettingsProperty(rootElement, 30104, passwordPolicySettings.AtLeastOneUppercase);
            WriteBooleanSettingsProperty(rootElement, 30105, passwordPolicySettings.AtLeastOneLowercase);
            WriteBooleanSettingsProperty(rootElement, 30106, passwordPolicySettings.AtLeastOneNumber);
            WriteBooleanSettingsProperty(rootElement, 30107, passwordPolicySettings.AtLeastOneSymbol);
        }

        document.Add(rootElement);

        // Callers receive the document keyed by its file name.
        return new KeyValuePair<string, XDocument>(_settingsName, document);
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public string Name => "DeviceSystemSettings";

    /// <summary>
    /// Writes the settings property.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="propertyId">The property identifier.</param>
    /// <param name="value">The value.</param>
    private void WriteSettingsProperty(XElement root, int propertyId, int? value)
    {
        // A null int? boxes to null, so the final overload skips it; a value such as 5 is written
        // as "5" with type integer.
        WriteSettingsProperty(root, propertyId, "integer", value);
    }

    /// <summary>
    /// Writes the settings property.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="propertyId">The property identifier.</param>
    /// <param name="value">The value.</param>
    private void WriteSettingsProperty(XElement root, int propertyId, bool? value)
    {
        string stringValue = null;
        if (value.HasValue)
        {
            // Maps true to On and false to Off; null stays null, so no element is written.
            stringValue = value.Value ? _onString : _offString;
        }
     
        WriteSettingsProperty(root, propertyId, "string", stringValue);
    }

    /// <summary>
    /// Writes boolean property.
    /// </summary>
    /// <param name="root">Root element</param>
    /// <param name="propertyId">Property id</param>
    /// <param name="value">Value</param>
    private void WriteBooleanSettingsProperty(XElement root, int propertyId, bool? value)
    {
        string stringValue = null;
        if (value.HasValue)
        {
            stringValue = value.Value ? _booleanTrue : _booleanFalse;
        }
     
        WriteSettingsProperty(root, propertyId, "boolean", stringValue);
    }

    /// <summary>
    /// Writes the settings property.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="propertyId">The property identifier.</param>
    /// <param name="value">The value.</param>
    private void WriteSettingsProperty(XElement root, int propertyId, string value)
    {
        WriteSettingsProperty(root, propertyId, "string", value);
    }

    /// <summary>
    /// Writes the settings property.
    /// </summary>
    /// <param name="root">The root.</param>
    /// <param name="propertyId">The property identifier.</param>
    /// <param name="type">The type.</param>
    /// <param name="value">The value.</param>
    private void WriteSettingsProperty(XElement root, int propertyId, string type, object value)
    {
        // Null is the only signal for an absent setting: the element is omitted entirely rather
        // than written with an empty value.
        if (value == null)
        {
            return;
        }

        var child = new XElement(_propertyName);
        child.SetAttributeValue(_idAttribute, propertyId);
        child.SetAttributeValue(_typeAttribute, type);
        // SetAttributeValue converts the object to text, so integers and strings both end up as
        // attribute text.
        child.SetAttributeValue(_valueAttribute, value);
        root.Add(child);
    }

    /// <summary>
    /// Ensures the submit authentication settings.
    /// </summary>
    /// <param name="submitModel">The submit model.</param>
    private void EnsureSubmitAuthenticationSettings(SubmitModel submitModel)
    {
        // Both branches of ValidateDocument call this, so the second branch reuses the container
        // the first one created.
        if (submitModel.SubmitAuthenticationSettings == null)
        {
            submitModel.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
        }
    }
}
