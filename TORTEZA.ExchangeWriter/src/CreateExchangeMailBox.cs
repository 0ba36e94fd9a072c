using System;
using System.DirectoryServices;
using Logger;

namespace TORTEZA.ADExchangeManager
{
    /// <summary>
    /// Gives a directory user its Exchange mailbox.
    /// </summary>
    public class CreateExchangeMailBox
    {
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        /// <summary>
        /// Sets the user's mail nickname, address, mail store and home server, bound as the admin.
        /// p_created is false when that fails.
        /// </summary>
        public void CreateMailBoxForUser(string p_adminUser, string p_adminPassword, string p_userPath, string p_samAccountName,
            string p_primaryEmail, string p_mailStorePath, string p_exchangeServerPath, out bool p_created)
        {
            p_created = false;
            try
            {
                DirectoryEntry user = new DirectoryEntry(p_userPath, p_adminUser, p_adminPassword);
                user.Properties["mailNickname"].Value = p_samAccountName;
                user.Properties["mail"].Value = p_primaryEmail;
                user.Properties["homeMDB"].Value = p_mailStorePath;
                user.Properties["msExchHomeServerName"].Value = p_exchangeServerPath;
                user.CommitChanges();
                p_created = true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("CreateExchangeMailBox", "CreateMailBoxForUser", ex.Message);
            }
        }
    }
}
