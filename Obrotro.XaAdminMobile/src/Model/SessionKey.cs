using System;
using System.Text;

using Obrotro.XenApp.Commands;

namespace Obrotro.XaAdminMobile.Model
{
    /// <summary>
    /// Encapsulation of enough data to determine whether two XASession objects are the "same" session.
    /// </summary>
    internal class SessionKey : IEquatable<SessionKey>
    {
        #region const

        /// <summary>
        /// Separator between fields when creating the hash code.
        /// </summary>
        private const string HashCodeSeparator = "||";

        #endregion

        #region fields

        /// <summary>
        /// These five fields decide identity; two sessions are the same only if all five match,
        /// with nulls matching only nulls.
        /// </summary>
        private readonly int? sessionId;

        private readonly DateTime? logonTime;

        private readonly string serverName;

        private readonly string accountName;

        private readonly string appName;

        #endregion

        /// <summary>
        /// Initializes a new instance of <see cref="SessionKey"/>.
        /// </summary>
        /// <param name="source">
        /// The <see cref="XASession"/> from which a <see cref="SessionKey"/> is desired.
        /// </param>
        public SessionKey(XASession source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            this.sessionId = source.SessionId;
            this.logonTime = source.LogOnTime;
            this.serverName = source.ServerName;
            this.accountName = source.AccountName;
            // The application name in the key is taken from BrowserName.
            this.appName = source.BrowserName;
        }

        /// <summary>
        /// Determines whether the specified <see cref="SessionKey"/> is equal to the current <see cref="SessionKey"/>.
        /// </summary>
        /// <param name="other">
        /// The <see cref="SessionKey"/> to compare with the current <see cref="SessionKey"/>.
        /// </param>
        /// <returns>
        /// true if the specified <see cref="SessionKey"/> is equal to the current <see cref="SessionKey"/>; 
        /// otherwise, false.
        /// </returns>
        public bool Equals(SessionKey other)
        {
            if (other == null)
            {
                return false;
            }

            return
                this.sessionId == other.sessionId &&
                this.logonTime == other.logonTime &&
                string.CompareOrdinal(this.serverName, other.serverName) == 0 &&
                string.CompareOrdinal(this.accountName, other.accountName) == 0 &&
                string.CompareOrdinal(this.appName, other.appName) == 0;
        }

        /// <summary>
        /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="SessionKey"/>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="Object"/> to compare with the current <see cref="SessionKey"/>.
        /// </param>
        /// <returns>
        /// true if the specified <see cref="Object"/> is equal to the current <see cref="SessionKey"/>; 
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The is test already fails for null, so the null check adds nothing but does no harm.
            return (obj != null && obj is SessionKey) ? this.Equals((SessionKey)obj) : false;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            StringBuilder sb = new StringBuilder();

            // Null id and logon time are written as -1, so hashing never throws and equal keys
            // always give equal hashes.
            sb.Append(this.sessionId ?? -1);
            sb.Append(HashCodeSeparator);

            // Ticks are used so the hash follows the exact instant that DateTime equality
            // compares.
            sb.Append(this.logonTime == null ? -1 : this.logonTime.Value.Ticks);
            sb.Append(HashCodeSeparator);

            sb.Append(this.serverName);
            // The separator keeps field boundaries apart, so "ab"+"c" and "a"+"bc" give different
            // strings.
            sb.Append(HashCodeSeparator);

            sb.Append(this.accountName);
            sb.Append(HashCodeSeparator);

            sb.Append(this.appName);

            return sb.ToString().GetHashCode();
        }
    }
}
