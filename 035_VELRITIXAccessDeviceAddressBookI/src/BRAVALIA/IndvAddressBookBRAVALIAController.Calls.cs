using System;
using System.Collections.Generic;
using System.Xml;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using USER_INFORMATION_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.USER_INFORMATION_ENTRY;
using ONE_TOUCH_KEY_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ONE_TOUCH_KEY_ENTRY;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController
{
    // Other names the parts of this controller call its methods under. Each passes on to the
    // method of the parts that does what the callers expect of it.

    #region Logging

    private void LogDebug(string message, params object[] args) => Logger.LogDebug(message, args);

    private void LogInformation(string message, params object[] args) => Logger.LogInformation(message, args);

    private void LogError(string message, params object[] args) => Logger.LogError(message, args);

    private void LogEntry(string message, PERSONAL_ADDRESS_ENTRY entry) => InfoPERSONAL_ADDRESS_ENTRY(message, entry);

    private void LogEntry(string message, GROUP_ADDRESS_ENTRY entry) => InfoGROUP_ADDRESS_ENTRY(message, entry);

    private void DebugLogDomainObject(string message, INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY entry) => InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYAccount(message, entry);

    private void DebugLogIndividualAddressEntry(string message, INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY entry) => InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(message, entry);

    /// <summary>
    /// Logs the device services the controller was set up to talk to.
    /// </summary>
    private void SendServiceStartLogSOAP()
    {
        Logger.LogInformation("IndvAddressBookBRAVALIAController: address book service '{0}' (timeout {1}), one-touch key service '{2}' (timeout {3})",
            this.indvAddressBookService.Url, this.indvAddressBookService.Timeout, this.oneTouchService.Url, this.oneTouchService.Timeout);
    }

    #endregion

    #region Exceptions and results

    // A failure is turned into the controller's exception by ConvertException.
    private Exception HandleException(Exception e) => ConvertException(e);

    private Exception DealException(Exception e) => ConvertException(e);

    private Exception CheckException(Exception e) => ConvertException(e);

    private Exception CreateException(Exception e) => ConvertException(e);

    // A batch's results go to the listeners through OnDataChangedEvent.
    private void PublishOperationResult(GroupOperationResultDescription result) => OnDataChangedEvent(result);

    private void CheckResult(GroupOperationResultDescription result) => OnDataChangedEvent(result);

    private void SubmitSubOperation(GroupOperationResultDescription result) => OnDataChangedEvent(result);

    private void InvokeCallback(GroupOperationResultDescription result) => OnDataChangedEvent(result);

    /// <summary>
    /// Marks the address book as changed once a Submit has written to it.
    /// </summary>
    private void NotifySubjectChanged(AddressBookSubject subject) => this.isChanged = true;

    private enum AddressBookSubject
    {
        AddIndividual
    }

    #endregion

    #region Session

    // Each call to the device first makes sure there is a session token: the controller logs in
    // once (Login keeps the token) and every service call takes that token.
    private void EnsureSession() => this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);

    private USERTOKEN_ENTRY GetUserToken(UserTokenKind tokenKind) => this.token;

    private void Authenticate(AuthenticationMode mode) => this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);

    private void InitializeService(ServiceKind kind) => this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);

    private USERTOKEN_ENTRY CheckAndGetToken(TokenAccess access) => this.Login(LoginService.ONE_TOUCH_KEY);

    private enum AuthenticationMode
    {
        Default
    }

    private enum ServiceKind
    {
        GroupAddress
    }

    private enum TokenAccess
    {
        ReadAccess,
        WriteAccess
    }

    // The user list is read in its own session of the user list service.
    private void LoginInternal() => InitInternal();

    private void LogoutInternal() => LogoutUser();

    private UsersValue GetFromEntiry(USER_INFORMATION_ENTRY userInfo) => ConvertToUsersValue(userInfo);

    #endregion

    #region Entries

    private int GetIndvedId(int indvID, PERSONAL_ADDRESS_ENTRY entry) => ConvertIDToLocal(indvID, entry);

    private int GetIndvedId(int indvID, GROUP_ADDRESS_ENTRY entry) => ConvertIDToLocal(indvID, entry);

    private PERSONAL_ADDRESS_ENTRY GetPersonalAddressEntry(int id, int indvID, bool fromDevice) => GetIndvPersonalAddressEntryFromLocal(id, indvID, fromDevice);

    private ONE_TOUCH_KEY_ENTRY CreateCacheObject(IndvOneTouchKeyValue oneTouchKey) => GetOneTouchKeyEntryFromValue(oneTouchKey);

    #endregion

    #region Property map

    private XmlNode nodeFindByAttribute(XmlNodeList nodeList, string attributeName, string attributeValue) => GetXmlNode(nodeList, attributeName, attributeValue);

    private Dictionary<string, string> PackReturnStatus(XmlNodeList nodeList) => GetMapping(nodeList);

    /// <summary>
    /// The device settings property map beside the program (Conf/device-settings-property-map.xml,
    /// as the analytics data collector reads it), loaded on first use.
    /// </summary>
    private static XmlDocument PropertyMapXML => propertyMapXml.Value;

    private static readonly Lazy<XmlDocument> propertyMapXml = new Lazy<XmlDocument>(() =>
    {
        var document = new XmlDocument();
        document.Load(System.IO.Path.Combine(AppContext.BaseDirectory, "Conf", "device-settings-property-map.xml"));
        return document;
    });

    #endregion
}
