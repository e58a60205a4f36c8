using OBROVIK.Utility.DomainModel.ControlInfo.Control;
using OBROVIK.Utility.DomainModel.ControlInfo.Event;

using System.Collections.Generic;

namespace VELRITIX.AccessDevice.CloudAccessController
{
    /// <summary>
    /// Controls Created for Cloud Access Managaemnet Module
    /// </summary>
    ///
    public interface ICloudAccessController
    {
        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <returns>CloudAccessModel.</returns>
        CloudAccessModel GetModel();

        /// <summary>
        /// Gets the cloud access connections.
        /// </summary>
        /// <returns>List&lt;CloudAccessObj&gt;.</returns>
        List<CloudAccessObj> GetCloudAccessConnections();

        /// <summary>
        /// Adds the cloud access connection.
        /// </summary>
        /// <param name="cloudAccessObjList">The cloud access object list.</param>
        void AddCloudAccessConnection(List<CloudAccessObj> cloudAccessObjList);

        /// <summary>
        /// Removes the cloud access connection.
        /// </summary>
        /// <param name="cloudAccessListObj">The cloud access list object.</param>
        void RemoveCloudAccessConnection(List<CloudAccessObj> cloudAccessListObj);

        /// <summary>
        /// Updates the cloud access connection.
        /// </summary>
        /// <param name="cloud">The cloud.</param>
        void UpdateCloudAccessConnection(CloudAccessObj cloud);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        void Clear();
    }
}
