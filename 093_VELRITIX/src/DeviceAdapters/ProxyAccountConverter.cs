/*
 * Reads proxy accounts from XML for the SimpleArrayObjectConvertor base and handles their
 * passwords. Parsed accounts and single accounts go through Protect, while a whole list goes
 * through Unprotect. The two overrides therefore move passwords in opposite directions.
 */
using System.Collections.Generic;
using System.Xml;
using ArrayConvertors;
using VELRITIX.AccessDevice.DeviceController.Types;
using VELRITIX.AccessDevice.DeviceController.Utils;
using OBROVIK.Utility.Common.Security;
namespace DeviceAdapters;

internal class ProxyAccountConverter : SimpleArrayObjectConvertor<ProxyAccount>
{
    protected override ProxyAccount SetAccessOverride(XmlDocument element)
    {
        var account = new ProxyAccount();
        account.ParceXmlElement(element.DocumentElement!);
        var encryptionHelper = new EncryptionDesHelper(true);
        account.Password = encryptionHelper.Protect(account.Password, true);
        return account;
    }

    internal override void SetAccessOverride(List<ProxyAccount>? values)
    {
        var encryptionHelper = new EncryptionDesHelper(false);
        // values must not be null, because enumerating a null list throws.
        foreach (var account in values!)
        {
            account.Password = encryptionHelper.Unprotect(account.Password);
        }
    }

    internal override void SetAccessOverride(ProxyAccount? account)
    {
        var encryptionHelper = new EncryptionDesHelper(true);
        // The password is protected in place, so the caller's account object holds the protected
        // password afterwards.
        account!.Password = encryptionHelper.Protect(account.Password, true);
    }
}
