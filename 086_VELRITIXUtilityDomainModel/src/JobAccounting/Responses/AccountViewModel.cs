/*
 * Abstract base for a named account view that serializes an id, a name, a list of columns and a
 * parent folder, with each subclass fixing ViewType. Position and ViewType have no DataMember, so
 * data-contract serialization leaves them out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract(Name = "view")]
    public abstract class AccountViewModel
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "columns")]
        public IEnumerable<AccountColumnsTypes> Columns { get; set; }

        [DataMember(Name = "parentFolder")]
        public int? FolderId { get; set; }
        public int? Position { get; set; }

        public abstract AccountViewType ViewType { get; }

        /// <summary>
        /// Passes only when Name is non-empty and at most 64 characters, so a 65-character name
        /// fails. Subclasses can override this to add their own checks.
        /// </summary>
        public virtual bool IsValidData()
        {
            return !string.IsNullOrEmpty(Name) && Name.Length <= 64;
        }

        public override string ToString()
        {
            return $"Id={Id}, Name={Name}, ViewType={ViewType}";
        }
    }
}
