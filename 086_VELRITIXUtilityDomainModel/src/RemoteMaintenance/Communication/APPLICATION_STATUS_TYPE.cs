namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Activation status of a HyPAS application, as in the device information schema.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    public enum APPLICATION_STATUS_TYPE
    {
        INACTIVE,
        ACTIVE,
    }
}
