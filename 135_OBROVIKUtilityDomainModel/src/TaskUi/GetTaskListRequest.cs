/*
 * Carries a task list search as three separate sequences: the columns to search, the values to
 * look for and extra Condition entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    /// <summary>
    /// Search of the task list: values per column and conditions.
    /// </summary>
    [DataContract(Name = "getTaskListRequest")]
    public class GetTaskListRequest
    {
        [DataMember(Name = "searchColumns")]
        public IEnumerable<SearchTaskColumnType> SearchColumns { get; set; }

        /// <summary>
        /// Nothing here checks that this has as many items as SearchColumns.
        /// </summary>
        [DataMember(Name = "searchValues")]
        public IEnumerable<string> SearchValues { get; set; }

        [DataMember(Name = "conditions")]
        public IEnumerable<Condition> Conditions { get; set; }
    }
}
