/*
 * Serializable folder in a tree of account views. It holds its own views and its child folders,
 * keyed by int in Subfolders. On output, the child folders are exposed as a plain list through
 * Folders.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Responses;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting
{
    [DataContract(Name = "folder")]
    public class FolderModel
    {
        
        [DataMember(Name = "id")]
        public int Id { get; set; }
        
        [DataMember(Name = "name")]
        public string Name { get; set; }
        
        [DataMember(Name = "isCustom")]
        public bool CustomView { get; set; }
        
        [DataMember(Name = "parentFolder")]
        public int? ParentFolder { get; set; }
        
        [DataMember(Name = "views")]
        public List<AccountViewModel> Views { get; set; }

        /// <summary>
        /// Both collections start empty so callers can add to them at once. Folders reads
        /// Subfolders on every get and would throw if Subfolders were set to null.
        /// </summary>
        public FolderModel()
        {
            Views = new List<AccountViewModel>();
            Subfolders = new Dictionary<int, FolderModel>();
        }
        
        [DataMember(Name = "position")]
        public int Position { get; set; }

        // -- Do not serialize this to json, but do it by hand, convert to list of folders
        public Dictionary<int, FolderModel> Subfolders { get; set; }
        
        /// <summary>
        /// A new list of the dictionary's values is built on each get. The keys are dropped, and
        /// the order follows the dictionary's enumeration order.
        /// </summary>
        [DataMember(Name = "subfolders")]
        public List<FolderModel> Folders => Subfolders.Select(c => c.Value).ToList();
    }
}
