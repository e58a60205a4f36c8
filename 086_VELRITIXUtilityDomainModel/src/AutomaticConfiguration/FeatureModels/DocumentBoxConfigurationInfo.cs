namespace VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using VELRITIX.Utility.DomainModel.AddressBook;
    using VELRITIX.Utility.DomainModel.DocumentBox;
    using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// The document box configuration info.
    /// </summary>
    [DataContract(Name = "documentBoxConfigurationInfo")]
    public class DocumentBoxConfigurationInfo
    {
        /// <summary>
        /// Gets or sets merging options.
        /// </summary>
        [FromForm(Name = "mergingOptions")]
        [DataMember(Name = "mergingOptions")]
        public MergingOptions MergingOptions { get; set; }

        /// <summary>
        /// Gets or sets the overwritable types.
        /// </summary>
        [FromForm(Name = "overwritableTypes")]
        [DataMember(Name = "overwritableTypes")]
        public List<BoxType> OverwritableTypes { get; set; } = new List<BoxType>();

        /// <summary>
        /// Gets or sets a value indicating whether the source device boxes.
        /// </summary>
        [FromForm(Name = "documentBoxList")]
        [DataMember(Name = "documentBoxList")]
        public IEnumerable<DocumentBox> Boxes { get; set; }

        /// <summary>
        /// Gets or sets zip password.
        /// </summary>
        [FromForm(Name = "zipPassword")]
        [DataMember(Name = "zipPassword")]
        public string ZipPassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether are doc data selected.
        /// </summary>
        [FromForm(Name = "isExportDocData")]
        [DataMember(Name = "isExportDocData")]
        public bool IsExportDocData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether are doc data selected.
        /// </summary>
        [FromForm(Name = "isExportSysData")]
        [DataMember(Name = "isExportSysData")]
        public bool IsExportSysData { get; set; }

        /// <summary>
        /// Gets or sets the source device.
        /// </summary>
        [FromForm(Name = "sourceDevice")]
        [DataMember(Name = "sourceDevice")]
        public string SourceDevice { get; set; }
    }
}
