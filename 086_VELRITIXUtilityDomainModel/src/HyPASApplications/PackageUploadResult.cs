/*
 * Serializable outcome of a package upload: a success flag and the PackageInformation entries.
 * When absent from the payload, IsSuccess stays false and Packages stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.HyPASApplications
{
    /// <summary>
    /// The package upload's result.
    /// </summary>
    [DataContract(Name ="packageUploadResult")]
    public class PackageUploadResult
    {
        #region Fields

        private bool isSuccess;
        private IEnumerable<PackageInformation> packages;
        #endregion

        #region Properties

        [DataMember(Name = "isSuccess")]
        public bool IsSuccess
        {
            get { return isSuccess; }
            set { isSuccess = value; }
        }

        [DataMember (Name = "packages")]
        public IEnumerable<PackageInformation> Packages
        {
            get { return packages; }
            set { packages = value; }
        }

        #endregion
    }
}
