/*
 * Data contract with three members: a string sequence Example, a string TableName and a bool
 * IdExist, serialized as example, tableName and idExist.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.AddressBookIndividual
{
    [DataContract(Name = "uploadFileModel")]
    public class UploadFileModel
    {
        private IEnumerable<string> _example;
        private string _tableName;
        /// <summary>
        /// IdExist is false both on a new instance and when idExist is missing from deserialized
        /// data.
        /// </summary>
        private bool _idExist;

        [DataMember(Name = "example")]
        public IEnumerable<string> Example
        {
            get { return _example; }
            set { _example = value; }
        }

        [DataMember(Name = "tableName")]
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        [DataMember(Name = "idExist")]
        public bool IdExist
        {
            get { return _idExist; }
            set { _idExist = value; }
        }

    }
}
