using OBROVIK.Analytics.DataSender.Identity.Model;

namespace OBROVIK.Analytics.DataSender.Identity.Abstract
{
    /// <summary>
    /// Supplies the identity under which this installation sends its analytics data.
    /// </summary>
    public interface IIdentityProvider
    {
        /// <summary>
        /// The identity of this installation; null when none is known yet.
        /// </summary>
        IdentityInfo GetIdentityInformation();
    }
}
