/*
 * Data contract for an uploaded file: a sequence of example strings, a table name and the idExist
 * flag, serialized under the camel-case attribute names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBook
{
	[DataContract(Name = "uploadFileModel")]
	public class UploadFileModel
	{
		[DataMember(Name = "example")]
		public IEnumerable<string> Example { get; set; }

		[DataMember(Name = "tableName")]
		public string TableName { get; set; }

		[DataMember(Name = "idExist")]
		public bool IdExist { get; set; }
	}
}
