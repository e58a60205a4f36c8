/*
 * Declares a handler with ApplicationEventModel as both generic arguments. Its only behavior is
 * two constant overrides of flags that the base class declares.
 */
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Communication;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers;

internal class SCEPCACertificateExpiredHandler : ApplicationEventHandler<ApplicationEventModel, ApplicationEventModel>
{
    /// <summary>
    /// Returns false for every instance, so the trigger-task flag stays off.
    /// </summary>
    protected override bool IsTriggerTaskNeeded
    {
        get => false;
    }

    protected override bool IsServiceNoticeNeeded
    {
        get => true;
    }


    public SCEPCACertificateExpiredHandler() : base()
    {
    }
}
