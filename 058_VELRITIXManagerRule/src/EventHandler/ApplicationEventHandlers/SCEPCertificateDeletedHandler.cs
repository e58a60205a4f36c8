/*
 * Declares a handler whose second generic argument is CertificateEventModel instead of
 * ApplicationEventModel. It adds only two constant flag values and leaves event processing to the
 * generic base.
 */
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.DomainModel.Communication;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using System;

namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers;

internal class SCEPCertificateDeletedHandler : ApplicationEventHandler<ApplicationEventModel, CertificateEventModel>
{
    protected override bool IsTriggerTaskNeeded
    {
        get => false;
    }

    /// <summary>
    /// Always true, set against false for the trigger-task flag.
    /// </summary>
    protected override bool IsServiceNoticeNeeded
    {
        get => true;
    }


    public SCEPCertificateDeletedHandler() : base()
    {

    }
}
