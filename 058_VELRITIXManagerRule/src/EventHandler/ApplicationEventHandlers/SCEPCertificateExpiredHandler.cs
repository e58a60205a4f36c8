/*
 * Has the same generic arguments and the same constant flags as the certificate-deleted handler,
 * with trigger task off and service notice on, so the two classes differ only in name.
 */
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.DomainModel.Communication;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using System;

namespace VELRITIX.Manager.Rule.EventHandler.ApplicationEventHandlers;

internal class SCEPCertificateExpiredHandler : ApplicationEventHandler<ApplicationEventModel, CertificateEventModel>
{
    protected override bool IsTriggerTaskNeeded
    {
        get => false;
    }

    protected override bool IsServiceNoticeNeeded
    {
        get => true;
    }


    /// <summary>
    /// Chains straight to the parameterless base constructor and adds no state.
    /// </summary>
    public SCEPCertificateExpiredHandler() : base()
    {

    }
}
