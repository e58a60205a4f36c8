namespace NetGW.Utility.DomainModel.Stone
{
    /// <summary>
    /// How the gateway starts its single-point communication relay: the local port it listens on,
    /// whether a running relay is restarted, and the upstream proxy when the connection uses one.
    /// </summary>
    public class StoneConfig
    {
        public bool Restart { get; set; }

        public int? Port { get; set; }

        public string ProxyHost { get; set; }

        public int? ProxyPort { get; set; }
    }
}
