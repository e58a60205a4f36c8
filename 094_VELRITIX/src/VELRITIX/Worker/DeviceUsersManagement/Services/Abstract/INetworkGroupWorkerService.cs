/*
 * Contract for network group work on a device. Groups and a network group authorization flag are
 * read through an IPACController, and group changes are submitted under a merge preference. Groups
 * and authentication settings are stored by device id. The read and submit calls take a callback
 * that receives OperationProgressState updates.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Abstract;
using VELRITIX.Utility.DomainModel.DeviceUsers.Submit;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Submit;
using VELRITIX.Worker.DeviceUsersManagement.Services.Helper;
using OBROVIK.Worker.Base.Models;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.Abstract
{
    public interface INetworkGroupWorkerService
    {
        IEnumerable<NetworkGroup> GetNetworkGroups(IPACController networkGroupController, Action<OperationProgressState> updateProgress);
        /// <summary>
        /// mergeType takes the same MergePreference values that the other submit methods take.
        /// </summary>
        MergeOperationResults Submit(IPACController networkGroupsController, SubmitNetworkGroupModel model, MergePreference mergeType, Action<OperationProgressState> updateProgress);

        bool GetNetworkGroupAuthorization(IPACController networkGroupController);

        void SaveGroups(string deviceId, IEnumerable<NetworkGroup> groups);

        void SaveAuthenticationSettings(string deviceId, DeviceAuthenticationSettings settings);
    }
}
