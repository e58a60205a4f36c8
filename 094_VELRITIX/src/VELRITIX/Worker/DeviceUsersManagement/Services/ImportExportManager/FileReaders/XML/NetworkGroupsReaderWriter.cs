/*
 * Imports and exports the network groups list. Read checks that the root name starts with
 * PACGroups and copies an optional group-authorization attribute into the authentication settings.
 * It then turns each Group child into a NetworkGroup through GroupValue and NetworkGroupConverter,
 * renumbering indexes as it goes. Write converts each group in SubmitNetworkGroupModel.AddedGroups
 * back into a Group element under a PACGroups_v5_2 root. It writes no group-authorization
 * attribute, so that flag is not carried back out through this file.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Worker.DeviceUsersManagement.Assets.Converters;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.XML
{
    internal class NetworkGroupsReaderWriter : IXmlReaderWriter
    {
        private const string DOCUMENT_ELEMENT_NAME_v5_2 = "PACGroups_v5_2";
        private const string GROUP_AUTHORIZATION_ATTRIBUTE_NAME = "group-authorization";
        private const string GROUP_ELEMENT_NAME = "Group";

        private const string fileName = "DeviceNetworkGroups.xml";
        public string NodeRootName => "PACGroups";

        public bool Read(XDocument document, SubmitModel model)
        {
            SubmitNetworkGroupModel submitGroupModel = null;
            var rootNode = document.Root;

            // Index 1 is reserved for the Other group, so ordinary groups are numbered from 2 in
            // document order. For example, Group A, Other and Group B give A index 2, Other index
            // 1 and B index 3.
            int nextGroupId = 2;
            // With no root, submitGroupModel stays null, so the model's SubmitNetworkGroupModel is
            // overwritten with null and false is returned.
            if (rootNode != null)
            {
                if (!rootNode.Name.LocalName.StartsWith(NodeRootName))
                {
                    // A foreign root returns false before anything on the model changes, including
                    // any existing SubmitNetworkGroupModel.
                    return false;
                }

                submitGroupModel = new SubmitNetworkGroupModel();
                var groupAttribute = rootNode.Attribute(GROUP_AUTHORIZATION_ATTRIBUTE_NAME);
                if (groupAttribute != null)
                {
                    if (model.SubmitAuthenticationSettings == null)
                    {
                        model.SubmitAuthenticationSettings = new SubmitAuthenticationSettings();
                    }

                    if (model.SubmitAuthenticationSettings.DeviceAuthenticationSettings == null)
                    {
                        model.SubmitAuthenticationSettings.DeviceAuthenticationSettings = new DeviceAuthenticationSettings();
                    }

                    // bool.Parse accepts only true or false, in any case and with surrounding
                    // spaces, and throws FormatException on anything else, which ends the whole
                    // read.
                    model.SubmitAuthenticationSettings.DeviceAuthenticationSettings.GroupAuthorization = bool.Parse(groupAttribute.Value);
                }

                List<NetworkGroup> networkGroups = new List<NetworkGroup>();
                foreach (XElement node in rootNode.Elements())
                {
                    // The string converts to an XName with no namespace, so only un-namespaced
                    // Group elements are taken and other children are skipped.
                    if (node.Name == GROUP_ELEMENT_NAME)
                    {
                        var value = new GroupValue();
                        value.Deserialize(node);

                        // A group flagged IsOther or carrying OtherGroupId is forced to index 1
                        // and the standard Other name, whatever name the file gave it. It does not
                        // use up a number from nextGroupId.
                        if (value.IsOther || value.Id == GroupValue.OtherGroupId)
                        {
                            value.Index = 1;
                            value.Name = GroupValue.PacGroupOther;
                        }
                        else
                        {
                            value.Index = nextGroupId++;
                        }

                        var group = NetworkGroupConverter.Instance.Convert(value);
                        networkGroups.Add(group);

                    }
                }
                submitGroupModel.AddedGroups = networkGroups;
            }
            model.SubmitNetworkGroupModel = submitGroupModel;
            return submitGroupModel != null;
        }

        public KeyValuePair<string, XDocument> Write(SubmitModel settings)
        {
            XDocument doc = new XDocument();

            doc.Declaration = new XDeclaration("1.0", null, null);

            var root = new XElement(DOCUMENT_ELEMENT_NAME_v5_2);
            doc.Add(root);
            // Group elements are written in AddedGroups order, and on re-import that order decides
            // the numbering from 2 upward.
            foreach (var networkGroup in settings.SubmitNetworkGroupModel.AddedGroups)
            {
                var value = NetworkGroupConverter.Instance.Convert(networkGroup);
                var element = new XElement(GROUP_ELEMENT_NAME);

                value.Serialize(element);

                root.Add(element);
            }
            return new KeyValuePair<string, XDocument>(fileName, doc);

        }

    }
}
