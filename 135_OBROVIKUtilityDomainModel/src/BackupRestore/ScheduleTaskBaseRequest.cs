using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace OBROVIK.Utility.DomainModel.BackupRestore
{
    /// <summary>
    /// Schedule task base request.
    /// </summary>
    [DataContract(Name = "scheduleTaskBaseRequest")]
    public class ScheduleTaskBaseRequest : ScheduleTaskUiRequest
    {
    }
}
