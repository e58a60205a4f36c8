/*
 * Groups media settings under one id, with a raw xjmf string, group information and size profile
 * items, all bound from form fields and serialized by data contract under matching names.
 */
namespace VELRITIX.Utility.DomainModel.MediaCatalog
{
    using System.Collections.Generic;
    using Microsoft.AspNetCore.Mvc;
    using System.Runtime.Serialization;
    [DataContract( Name = "mediaGroupItem")]
    public class MediaGroupItem
    {
        private string id;
        [FromForm(Name = "id")]
        [DataMember( Name = "id")]
        public string ID
            { get { return id; } set { id = value; } }
        private string xjmf;
        [FromForm(Name = "xjmf")]
        [DataMember( Name = "xjmf")]
        public string Xjmf
            { get { return xjmf; } set { xjmf = value; } }
        private GroupInformation groupInformation;
        [FromForm(Name = "groupInformation")]
        [DataMember( Name = "groupInformation")]
        public GroupInformation GroupInformation
            { get { return groupInformation; } set { groupInformation = value; } }
        private SizeProfileItem sizeProfileSettings;
        [FromForm(Name = "sizeProfileSettings")]
        [DataMember( Name = "sizeProfileSettings")]
        public SizeProfileItem SizeProfileSettings
            { get { return sizeProfileSettings; } set { sizeProfileSettings = value; } }
        /// <summary>
        /// Holds size profiles next to the single SizeProfileSettings entry, and nothing here keeps
        /// the two in step. The list has no initializer, so it stays null until binding,
        /// deserialization or a caller sets it, and readers must check for null.
        /// </summary>
        private List<SizeProfileItem> sizeProfileSettingsList;
        [FromForm(Name = "sizeProfileSettingsList")]
        [DataMember( Name = "sizeProfileSettingsList")]
        public List<SizeProfileItem> SizeProfileSettingsList
            { get { return sizeProfileSettingsList; } set { sizeProfileSettingsList = value; } }
    }
}
