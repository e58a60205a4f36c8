using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Session
{
    /// <summary>
    /// Manages caching of sessions and sessions lifetime.
    /// </summary>
    public sealed class SessionCacheManager
    {
   
        #region " Constant values "

        /// <summary>
        /// The lifetime of a cached session, in seconds.
        /// </summary>
        public const double SessionCacheLifeTimeSeconds = 30.0d;
   
        #endregion

        #region " Static fields "

        /// <summary>The logger</summary>
        private static readonly ILogger<SessionCacheManager> _logger = Logger.Create<SessionCacheManager>();
        
        /// <summary>
        /// The single instance.
        /// </summary>
        private static readonly SessionCacheManager _instance = new SessionCacheManager();

        /// <summary>
        /// The session syncer.
        /// </summary>
        private readonly object _sessionSyncer = new object();

        /// <summary>
        /// The session dictionary.
        /// </summary>
        private readonly Dictionary<string, SessionRecord> _sessionDict = new Dictionary<string, SessionRecord>();

        #endregion

        #region " Properties "

        /// <summary>Encapsulates the instance of <see cref="SessionCacheManager"/>.</summary>
        public static SessionCacheManager Instance { get { return _instance; } }

        /// <summary>
        /// Gets the sessions count.
        /// </summary>
        public int SessionCount { get { return _sessionDict.Count; } }

        /// <summary>
        /// Gets the delegate for entity method for getting an IP address of a device by device ID.
        /// </summary>
        public Func<string, string> GetIPv4AddressByDeviceIdDelegate { get { return _getIPv4AddressByDeviceId; } }

        #endregion

        #region " Private constructor "

        /// <summary>
        /// Initializes a newinstance of the <see cref="SessionCacheManager"/> class.
        /// </summary>
        private SessionCacheManager()
        {
        }

        #endregion

        #region " Public methods "

        /// <summary>
        /// Creates new session.
        /// </summary>
        /// <param name="address">The IP address of device.</param>
        /// <param name="token">The token record of user.</param>
        /// <param name="encode">The encoding.</param>
        /// <param name="retries">The retries count. Default value: <see cref="SessionRecord.LoginRetries"/></param>
        /// <returns>
        /// New session.
        /// </returns>
        public SessionRecord CreateSession(string address, string token, EncodingType encode, uint retries = SessionRecord.LoginRetries)
        {
            // Reuses the entry for an address when one exists, because CreateNewSession uses
            // Dictionary.Add and would throw for a duplicate key.
            SessionRecord session;
            if (this.SessionExists(address))
            {
                session = this.UpdateExistedSession(address, token, encode, retries);
            }
            else
            {
                session = this.CreateNewSession(address, token, encode, null, retries);
            }

            return session;
        }

        /// <summary>Updates the existed session.</summary>
        /// <param name="address">The IP address of device.</param>
        /// <param name="token">The token record of user.</param>
        /// <param name="encode">The encoding.</param>
        /// <param name="retries">The retries count. Default value: <see cref="SessionRecord.LoginRetries"/></param>
        /// <returns>
        /// Updated session.
        /// </returns>
        private SessionRecord UpdateExistedSession(string address, string token, EncodingType encode, uint retries = SessionRecord.LoginRetries)
        {
            // The update builds a fresh record with the new token and retries, so CreationTime
            // is reset and the 30-second expiry counts from this update.
            SessionRecord session = SessionRecord.CreateSession(token, encode, retries);
            
            lock (this._sessionSyncer)
            {
                // Replaces the entry for the address with the fresh record.
                _sessionDict[address] = session;                
            }

            return session;
        }

        /// <summary>
        /// Creates new session.
        /// </summary>
        /// <param name="address">The IP address of device.</param>
        /// <param name="accessToken">The user's token.</param>
        /// <param name="encodingType">Type of the encoding.</param>
        /// <param name="logoutCallback">Callback which one is called before destroying of session.</param>
        /// <param name="retries">The retries count. Default value : <see cref="SessionRecord.LoginRetries"/></param>
        /// <returns>New session.</returns>
        public SessionRecord CreateNewSession(string address, string accessToken, EncodingType encodingType, Action<TokenRecord>? logoutCallback, uint retries = SessionRecord.LoginRetries)
        {
            // Registers no logout handler; only a callback passed here is attached.
            SessionRecord session = SessionRecord.CreateSession(accessToken, encodingType, retries);
            
            lock (this._sessionSyncer)
            {
                // Throws ArgumentException if the address is already present, so callers that are
                // not sure use CreateSession instead.
                _sessionDict.Add(address, session);                
            }

            if (logoutCallback != null)
            {
                // The callback runs from SessionRecord.Close with the session's token, before
                // DestroySession removes the entry.
                session.Logout += logoutCallback;
            }

            return session;
        }
        
        /// <summary>
        /// Gets the session object from cache by IP Address of device.
        /// </summary>
        /// <param name="address">The IP address of device.</param>
        /// <returns><see cref="SessionRecord"/> object.</returns>
        public SessionRecord GetSession(string address)
        {
            // A missing address yields the shared Empty record, not null, and callers test for it
            // by reference with Equals.
            var sessionRec = SessionRecord.Empty;
            try
            {
                // A null address makes ContainsKey throw; the catch below turns that into a logged
                // error and an Empty result.
                lock (this._sessionSyncer)
                {
                    if (this.SessionExists(address))
                    {
                        sessionRec = _sessionDict[address];
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("GetSession(): Exception caught:", ex);
            }

            return sessionRec;
        }

        /// <summary>
        /// Destroys the session.
        /// </summary>
        /// <param name="address">The IP address of device.</param>
        /// <returns><c>true</c> if operation was success; <c>false</c> otherwise.</returns>
        public bool DestroySession(string address)
        {
            // Returns true when there was nothing to remove; false only when Remove misses after
            // Close.
            bool result = true;
            try
            {
                var session = GetSession(address);

                if (!session.Equals(SessionRecord.Empty))
                {
                    // Logout subscribers are notified while the session is still in the
                    // dictionary.
                    session.Close();

                    lock (this._sessionSyncer)
                    {
                        result = _sessionDict.Remove(address);
                    }
                }
                else 
                {
                    _logger.LogWarning("DestroySession: Session is empty.");
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("DestroySession(): Exception caught:", ex);
            }

            return result;
        }

        /// <summary>
        /// Function removes sessions which are not valid or expired.
        /// </summary>
        /// <param name="onlyValid"> if set to <c>true</c> [only valid] will removes only valid sessions.</param>
        public void DestroyExpiredSessions(bool onlyValid)
        {
            // Iterates a snapshot of the keys because DestroySession removes entries during the
            // loop.
            foreach (var ipAddress in this.GetAddresses())
            {
                if (!this.SessionExists(ipAddress))
                {
                    continue;
                }

                var session = this.GetSession(ipAddress);
                if (!IsSessionExpired(session))
                {
                    continue;
                }

                // With onlyValid set, expired sessions that have no access token are kept and only
                // logged-in ones are destroyed.
                if (onlyValid && !session.HasCorrectUserToken())
                {
                    continue;
                }

                this.DestroySession(ipAddress);
            }
        }

        /// <summary>
        /// <para> Function determines if specified session exists. </para>
        /// </summary>
        /// <param name="address">The IP address of device.</param>
        /// <returns><c>true</c> if session exists and otherwise  - <c>false</c></returns>
        public bool SessionExists(string address)
        {
            bool exists;
            lock (this._sessionSyncer)
            {
                exists = _sessionDict.ContainsKey(address);
            }
            return exists;
        }

        /// <summary>
        /// A snapshot of the cached addresses, taken under the lock.
        /// </summary>
        private List<string> GetAddresses()
        {
            lock (this._sessionSyncer)
            {
                return this._sessionDict.Keys.ToList();
            }
        }

        /// <summary>
        /// <para> Function determines if specified session is expired. </para>
        /// </summary>
        /// <remarks>
        /// Each session object has own TTL (time to live).
        /// </remarks>
        /// <param name="session">The session.</param>
        /// <returns>
        ///   <c>true</c> if [is session expired] [the specified session]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsSessionExpired(SessionRecord session)
        {
            // Expiry is measured from creation, inclusive: a session created at 10:00:00 counts as
            // expired from 10:00:30 on.
            bool isExpired = DateTime.Now - session.CreationTime >= TimeSpan.FromSeconds(SessionCacheLifeTimeSeconds);
            return isExpired;
        }

        /// <summary>
        /// Determines whether this instance [can use the specified session].
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can use the specified session]; otherwise, <c>false</c>.
        /// </returns>
        public bool CanUseSession(SessionRecord session)
        {
            // A session is usable only when it has a non-empty access token and is younger than 30
            // seconds.
            var containsAccessToken = session.HasCorrectUserToken();
            var sessionIsExpired = IsSessionExpired(session);
            
            return containsAccessToken && !sessionIsExpired;
        }

        /// <summary>
        /// Destroys all expired sessions.
        /// </summary>
        public void RefreshCache()
        {
            // Iterates a snapshot of the keys, since expired entries are removed inside the loop.
            foreach (var ipAddress in this.GetAddresses())
            {
                SessionRecord session = this.GetSession(ipAddress);
                if (session.Equals(SessionRecord.Empty))
                {
                    continue;
                }

                if (!IsSessionExpired(session))
                {
                    continue;
                }

                this.DestroySession(ipAddress);
            }
        }

        /// <summary>
        /// Refreshes the session states.
        /// </summary>
        public void RefreshSessionStates()
        {
            // Expired sessions are closed here but left in the cache, so a later call fires their
            // Logout handlers again.
            foreach (var ipAddress in this.GetAddresses())
            {
                if (!this.SessionExists(ipAddress))
                {
                    continue;
                }

                var session = this.GetSession(ipAddress);
                if (!IsSessionExpired(session))
                {
                    continue;
                }

                session.Close();
            }
        }
        
        /// <summary>
        /// Refreshes the cache by device identifier.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        public void ClearCacheByDeviceId(string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                return;
            }

            // Returns null when no lookup delegate was set; DestroySession then logs and returns
            // true without removing anything.
            string ip4Address = GetIPv4AddressByDeviceId(deviceId);

            Instance.DestroySession(ip4Address);
        }


        #endregion

        #region " Delegates "
        
        /// <summary>
        /// The get IPv4Address by device identifier method delegate
        /// </summary>
        private Func<string, string> _getIPv4AddressByDeviceId;


        /// <summary>Initializes the delegates.</summary>
        /// <param name="getIPv4AddressByDeviceId">The get IPv4 address by device identifier.</param>
        public void InitDelegates(Func<string, string> getIPv4AddressByDeviceId)
        {
            // A null argument leaves any delegate registered earlier in place.
            if (getIPv4AddressByDeviceId != null)
            {
                _getIPv4AddressByDeviceId = getIPv4AddressByDeviceId;                
            }
        }

        /// <summary>
        /// <para>Returns address by device identifier</para>
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Address or <c>NULL</c></returns>
        public string GetIPv4AddressByDeviceId(string deviceId)
        {
            string result = null;

            if (_getIPv4AddressByDeviceId != null)
            {
                result = _getIPv4AddressByDeviceId(deviceId);
            }
            return result;
        }
        #endregion
    }
}
