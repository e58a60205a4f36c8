/*
 * Converts network groups between a PACGroups XML document and the SubmitNetworkGroupModel of a
 * SubmitModel. On import, ValidateDocument checks the root name and copies the group-authorization
 * flag into the device authentication settings when it is present. It then turns each Group
 * element into a NetworkGroup through GroupValue and NetworkGroupConverter, assigning display
 * indexes as it goes. On export, ToKeyedDocument converts each added group back to a GroupValue,
 * serializes it into a Group element and keys the document by its file name.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;

namespace AuthenticationSettings;

/// <summary>
/// Provide ability to import list of NetworkGroups in Pac format.
/// </summary>
/// <seealso cref="ISubmitDocumentMapper" />
internal class PacGroupsXmlFormat : ISubmitDocumentMapper
{
    private const string RootPropertyName = "PACGroups_v5_2";
    private const string GroupAuthorization = "group-authorization";
    private const string GroupPropertyName = "Group";
    private const string FileName = "DeviceNetworkGroups.xml";
    
    #region ISubmitDocumentMapper members

    /// <inheritdoc />
    public string Name => "PACGroups";

    /// <inheritdoc />
    public bool ValidateDocument(XDocument item, SubmitModel submitModel)
    {
        SubmitNetworkGroupModel submitNetworkGroup = null;
        var root = item.Root;
        // Ordinary groups are numbered from 2 in document order, because index 1 is reserved for
        // the Other group.
        var index= 2;
        if (root != null)
        {
            var versionAttribute = root.Name.LocalName;
            // The root name only has to start with PACGroups, so names such as PACGroups_v5_2 are
            // accepted. A mismatch returns false without touching submitModel.
            if (!versionAttribute.StartsWith(Name))
            {
                return false;
            }

            submitNetworkGroup = new SubmitNetworkGroupModel();
            var authorizationAttribute = root.Attribute(GroupAuthorization);
            if (authorizationAttribute != null)
            { 
                // Both containers are created only when missing, so existing authentication
                // settings are kept. bool.Parse throws on any text other than true or false.
                if (submitModel.SubmitAuthenticationSettings == null)
                {
                    submitModel.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
                }

                if (submitModel.SubmitAuthenticationSettings.DeviceAuthenticationSettings == null)
                {
                    submitModel.SubmitAuthenticationSettings.DeviceAuthenticationSettings = new DeviceAuthenticationSettings();
                }
                submitModel.SubmitAuthenticationSettings.DeviceAuthenticationSettings.GroupAuthorization = bool.Parse(authorizationAttribute.Value);
            }

            List<NetworkGroup> added  = new List<NetworkGroup>();
            foreach (var childChildElement in root.Elements())
            {
                // The comparison uses a name without a namespace, so only un-namespaced Group
                // elements are read.
                if (childChildElement.Name == GroupPropertyName)
                {
                    var groupValue = new GroupValue();
                    groupValue.Deserialize(childChildElement);
                    // For example, groups A, Other and B in that order get indexes 2, 1 and 3, and
                    // the Other group's name is replaced by GroupValue.PacGroupOther.
                    if (groupValue.IsOther || groupValue.Id == GroupValue.OtherGroupId)
                    {
                        groupValue.Index = 1;
                        groupValue.Name = GroupValue.PacGroupOther;
                    }
                    else
                    {
                        groupValue.Index = index++;
                    }

                    var networkGroup = NetworkGroupConverter.Instance.Convert(groupValue);
                    added.Add(networkGroup);
                }
            }

            submitNetworkGroup.AddedGroups = added;
        }

        // When the document has no root this assigns null, replacing any earlier network group
        // model, and the method returns false.
        submitModel.SubmitNetworkGroupModel = submitNetworkGroup;

        return submitNetworkGroup != null;
    }

    /// <inheritdoc />
    public KeyValuePair<string, XDocument> ToKeyedDocument(SubmitModel item)
    {
        var document = new XDocument();
        // Writes a version 1.0 declaration with no encoding or standalone attribute.
        document.Declaration = new XDeclaration("1.0", null, null);
        var rootElement = new XElement(RootPropertyName);
        document.Add(rootElement);
        // AddedGroups must be non-null; an empty list yields a root with no Group children.
        foreach (var networkGroup in item.SubmitNetworkGroupModel.AddedGroups)
        {
            var groupValue = NetworkGroupConverter.Instance.Convert(networkGroup);
            var child = new XElement(GroupPropertyName);
            groupValue.Serialize(child);
            rootElement.Add(child);
        }

        return new KeyValuePair<string, XDocument>(FileName, document);
    }

    #endregion
}
