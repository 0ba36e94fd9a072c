using System;
using System.DirectoryServices;
using Logger;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.ADExchangeManager
{
    /// <summary>
    /// Creates directory users.
    /// </summary>
    public class ADOperations
    {
        private static ExceptionLogger m_objLogFile = new ExceptionLogger("");

        /// <summary>
        /// Adds CN=SamAccountName to the Users container of the user's domain, bound as the admin,
        /// and hands the new entry out. Returns false with a null entry when that fails.
        /// </summary>
        public bool AddUser(CreateExchUserAndMailbox p_userInfo, out DirectoryEntry p_addedEntry)
        {
            p_addedEntry = null;
            try
            {
                string domainName = p_userInfo.UserObj.domainName;
                string usersPath = "LDAP://" + domainName + "/CN=Users,DC=" + domainName.Replace(".", ",DC=");
                DirectoryEntry users = new DirectoryEntry(usersPath, p_userInfo.UserAdmin.UserName, p_userInfo.UserAdmin.Password);
                DirectoryEntry user = users.Children.Add("CN=" + p_userInfo.UserObj.SamAccountName, "user");
                // Mono sets no objectClass and the server wants the naming attribute; on AD both
                // are set already.
                user.Properties["objectClass"].Value = "user";
                user.Properties["cn"].Value = p_userInfo.UserObj.SamAccountName;
                user.Properties["sAMAccountName"].Value = p_userInfo.UserObj.SamAccountName;
                user.CommitChanges();
                p_addedEntry = user;
                return true;
            }
            catch (Exception ex)
            {
                m_objLogFile.LogError("ADOperations", "AddUser", ex.Message);
                return false;
            }
        }
    }
}
