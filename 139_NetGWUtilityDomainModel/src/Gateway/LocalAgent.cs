namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The local agent installer the gateway last wrote, kept as a JSON gateway property.
    /// </summary>
    public class LocalAgent
    {
        public string Version { get; set; }
    }
}
