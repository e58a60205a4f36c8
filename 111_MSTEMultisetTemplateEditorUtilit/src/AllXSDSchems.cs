/*
 * Lists ten XML schema kinds as plain enum values, numbered from zero in order:
 * AddressBookXMLSchema is 0 and RemoteSettingsXMLSchema is 9.
 */
namespace MSTE.MultisetTemplateEditorUtilites
{
    /// <summary>
    /// AllXSDSchems
    /// </summary>
    public enum AllXSDSchems
    {
        AddressBookXMLSchema,
        AuthenticationSettingsXMLSchema,
        DeviceDefaultSettingsXMLSchema,
        DeviceDocumentBoxXMLSchema,
        DeviceNetworkSettingsXMLSchema,
        DeviceSystemSettingsXMLSchema,
        PACXMLSchema,
        UserListXMLSchema,
        VMBXMLSchema,
        RemoteSettingsXMLSchema
    }
}
