using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents the filter parameter which will use to export view.
    /// </summary>
    [DataContract]
    public sealed class ExportViewParams
    {
        /// <summary>
        /// Gets or sets a view id.
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Gets or sets a view name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a view type.
        /// </summary>
        [DataMember(Name = "viewType")]
        public ViewType ViewType { get; set; }

        /// <summary>
        /// Gets or sets columns for exporting.
        /// </summary>
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        /// <summary>
        /// Gets or sets export format.
        /// </summary>
        [DataMember(Name = "exportFormat")]
        public ExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Gets or sets a value to export column names in a specified culture.
        /// </summary>
        [DataMember(Name = "clientLocale")]
        public string ClientLocale { get; set; }

        /// <summary>
        /// Constructor for serializer.
        /// </summary>
        public ExportViewParams()
        {
        }

        /// <summary>
        /// Initializes new instance of <see cref="ExportViewParams"/> class.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="viewType"></param>
        /// <param name="columns"></param>
        /// <param name="exportFormat"></param>
        public ExportViewParams(int? id, string name, ViewType viewType, IEnumerable<ColumnsTypes> columns, ExportFormat exportFormat)
        {
            // ClientLocale is not set here and stays null until it is assigned separately.
            this.Id = id;
            this.Name = name;
            this.ViewType = viewType;
            this.Columns = columns;
            this.ExportFormat = exportFormat;
        }

        /// <summary>
        /// Checks for validity of the current instance.
        /// </summary>
        /// <returns>True, if instance is valid. Otherwise, it returns false.</returns>
        public bool IsValidData()
        {
            // Deleted-device views need neither id nor name; every other view needs an id and a
            // non-blank name of at most 64 characters, so a 65-character name fails.
            return this.ViewType == ViewType.DeletedDevices || (this.Id.HasValue && !string.IsNullOrWhiteSpace(this.Name) && this.Name.Length <= 64);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Columns are left out of this text, so two instances differing only in columns print
            // the same.
            return string.Format(
                "Id={0}, Name={1}, ViewType={2}, ExportFormat={3}, ClientLocale={4}",
                this.Id,
                this.Name,
                this.ViewType,
                this.ExportFormat,
                this.ClientLocale);
        }
    }
}
