using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents a folder.
    /// </summary>
    [DataContract(Name = "folder")]
    public class FolderModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderModel"/> class.
        /// </summary>
        public FolderModel()
        {
            // need to initialize properties here to keep serializer working.
            this.Views = new List<ViewModel>();
            // The parameterless constructor fills both collections so that Folders never reads a
            // null Subfolders.
            this.Subfolders = new Dictionary<int, FolderModel>();
        }

        /// <summary>
        /// Gets or sets a folder id.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get; set; }
        
        /// <summary>
        /// Gets or sets a name of a folder.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets a sign that a folder can be modified.
        /// </summary>
        [DataMember(Name = "isCustom")]
        public bool CustomView { get; set; }

        /// <summary>
        /// Gets or sets a parent folder.
        /// </summary>
        [DataMember(Name = "parentFolder")]
        public int? ParentFolder { get; set; }

        /// <summary>
        /// Gets or sets a list of views of a folder.
        /// </summary>
        [DataMember(Name = "views")]
        public List<ViewModel> Views { get; set; }

        /// <summary>
        /// Gets or sets a folder's position.
        /// </summary>
        [DataMember(Name = "position")]
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets a subfolders dictionary of a folder.
        /// </summary>
        // This property should be hidden because we need to avoid the problems during serialization.
        public Dictionary<int, FolderModel> Subfolders { get; set; }

        /// <summary>
        /// Gets or sets a list of subfolders to serialize into JSON.
        /// </summary>
        [DataMember(Name = "subfolders")]
        public List<FolderModel> Folders
        {
            // Folders has no setter; it is rebuilt from Subfolders on each read, so any change to
            // the returned list is lost.
            get
            {
                // The order follows dictionary enumeration, not Position, so callers must sort by
                // Position themselves.
                return this.Subfolders.Select(c => c.Value).ToList();
            }
        }
    }
}
