/*
 * Declares a read and an update of a device's list of cloud access items. GetCloudAccessSettings
 * also takes an IDbController, so the caller supplies the database controller for that read.
 */
using VELRITIX.Utility.DomainModel.CloudAccess;
using OBROVIK.DataAccess.DbController.Controller;
using System.Collections.Generic;

namespace VELRITIX.DataAccess.Data.Abstract
{
    public interface ICloudAccessDataAccess
    {
        void UpdateCloudAccess(string deviceId, List<CloudAccessItem> cloudAccessItem);

        List<CloudAccessItem> GetCloudAccess(string deviceId);

        List<CloudAccessItem> GetCloudAccessSettings(string deviceId, IDbController dbController);
    }
}
