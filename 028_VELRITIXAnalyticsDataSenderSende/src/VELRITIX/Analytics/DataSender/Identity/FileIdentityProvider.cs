using System.IO;
using Newtonsoft.Json;
using OBROVIK.Analytics.DataSender.Identity.Abstract;
using OBROVIK.Analytics.DataSender.Identity.Model;

namespace VELRITIX.Analytics.DataSender.Identity
{
    /// <summary>
    /// The identity of this installation as the analytics settings file holds it (JSON with the
    /// members of <see cref="IdentityInfo"/>); read on each call, so a changed file counts at the
    /// next sending.
    /// </summary>
    public class FileIdentityProvider : IIdentityProvider
    {
        private readonly string _path;

        public FileIdentityProvider(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Null when the file is missing, so nothing is sent.
        /// </summary>
        public IdentityInfo GetIdentityInformation()
        {
            return File.Exists(_path) ? JsonConvert.DeserializeObject<IdentityInfo>(File.ReadAllText(_path)) : null;
        }
    }
}
