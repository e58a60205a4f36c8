using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.GWSetup
{
    [DataContract(Name = "stepModel")]
    public class StepModel
    {

    }
}
