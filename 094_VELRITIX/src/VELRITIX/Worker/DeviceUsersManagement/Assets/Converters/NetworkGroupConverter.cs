/*
 * Converts network groups between the device-controller GroupValue and the domain NetworkGroup
 * through one shared, eagerly created instance. Each direction copies the index, ID and name,
 * turns the administrator flag into an access level and back, copies the restriction flags one for
 * one, and passes the duplex, combination and eco-print settings through their own converters.
 * Neither Convert method checks for null input.
 */
using VELRITIX.AccessDevice.NetworkGroupsController.Models;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class NetworkGroupConverter
    {
        /// <summary>
        /// Created when the class is first used and exposed through Instance. The converter holds
        /// no per-call state, so one object can serve every caller.
        /// </summary>
        private static readonly NetworkGroupConverter responseConverter = new NetworkGroupConverter();

        public static NetworkGroupConverter Instance => responseConverter;

        /// <summary>
        /// groupModel must not be null: there is no check, so a null argument throws a
        /// NullReferenceException when its properties are read.
        /// </summary>
        public NetworkGroup Convert(GroupValue groupModel)
        {
            // The nested JobAuthorizationSettings initializer has no "new", so it sets properties
            // on the object that the new NetworkGroup already provides; that object must exist by
            // then, or the assignment throws. IsAdministrator true gives Administrator, and false
            // gives User.
            return new NetworkGroup
            {
                Index = groupModel.Index,
                GroupId = groupModel.Id,
                Name = groupModel.Name,
                AccessLevel = groupModel.IsAdministrator ? AccessLevel.Administrator : AccessLevel.User,
                JobAuthorizationSettings =
                {
                    IsMonoPrintPermitted = groupModel.RestrPrintBlackAndWhite,
                    IsColorPrintPermitted = groupModel.RestrPrintFullColor,
                    IsMonoCopyPermitted = groupModel.RestrCopyBlackAndWhite,
                    IsSingleColorCopyPermitted = groupModel.RestrCopySingleColor,
                    IsFullColorCopyPermitted = groupModel.RestrCopyFullColor,
                    IsSendPermitted = groupModel.RestrSend,
                    IsFaxTxPermitted = groupModel.RestrFaxTx,
                    IsStoringInBoxPermitted = groupModel.RestrStoreInBox,
                    IsStoringInMemoryPermitted = groupModel.RestrStoringInMemory,
                    DuplexRestriction = DuplexRestrictionConverter.ConvertDuplexRestriction(groupModel.RestrCopyPrintDuplex),
                    CombineRestriction = PrintCombinationRestrictionConverter.Convert(groupModel.RestrCopyPrintCombination),
                    EcoPrintRestriction = EcoPrintRestrictionConverter.ConvertEcoPrintRestriction(groupModel.RestrCopyPrintEcoPrint)
                }
            };
        }

        /// <summary>
        /// IsOther is derived by comparing GroupId with GroupValue.OtherGroupId, since NetworkGroup
        /// has no such flag of its own. Only the Administrator access level sets IsAdministrator;
        /// any other level gives false. group and its JobAuthorizationSettings must both be
        /// non-null, because they are read without checks.
        /// </summary>
        public GroupValue Convert(NetworkGroup group)
        {
            // Each IsXxxPermitted value is copied unchanged into the matching RestrXxx field,
            // mirroring the other Convert, so these flags survive a round trip as they are.
            return new GroupValue
            {
                Index = group.Index,
                Id = group.GroupId,
                Name = group.Name,
                IsOther = group.GroupId == GroupValue.OtherGroupId,
                IsAdministrator = group.AccessLevel == AccessLevel.Administrator,
                RestrPrintBlackAndWhite = group.JobAuthorizationSettings.IsMonoPrintPermitted,
                RestrPrintFullColor = group.JobAuthorizationSettings.IsColorPrintPermitted,
                RestrCopyBlackAndWhite = group.JobAuthorizationSettings.IsMonoCopyPermitted,
                RestrCopySingleColor = group.JobAuthorizationSettings.IsSingleColorCopyPermitted,
                RestrCopyFullColor = group.JobAuthorizationSettings.IsFullColorCopyPermitted,
                RestrSend = group.JobAuthorizationSettings.IsSendPermitted,
                RestrFaxTx = group.JobAuthorizationSettings.IsFaxTxPermitted,
                RestrStoreInBox = group.JobAuthorizationSettings.IsStoringInBoxPermitted,
                RestrStoringInMemory = group.JobAuthorizationSettings.IsStoringInMemoryPermitted,
                RestrCopyPrintDuplex = DuplexRestrictionConverter.Convert(group.JobAuthorizationSettings.DuplexRestriction),
                RestrCopyPrintCombination = PrintCombinationRestrictionConverter.Convert(group.JobAuthorizationSettings.CombineRestriction),
                RestrCopyPrintEcoPrint = EcoPrintRestrictionConverter.Convert(group.JobAuthorizationSettings.EcoPrintRestriction)
            };
        }
    }
}
