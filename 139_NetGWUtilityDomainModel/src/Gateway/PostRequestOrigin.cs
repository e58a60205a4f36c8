namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Why a post to the cloud is made, carried in the "target" of the task that makes it.
    /// </summary>
    public class PostRequestOrigin
    {
        /// <summary>
        /// True when the post follows the devices' registration.
        /// </summary>
        public bool IsRegistration { get; set; }
    }
}
