/*
 * Builds an ExchangeWriter for a temp storage path and logs it on to an Exchange mailbox. The
 * logon path depends on the runtime type of userInfo. A create request adds a directory user,
 * creates a mailbox at the returned entry's path, and then logs on with an address built from the
 * account name and domain. A credentials object logs on directly. A shared static logger records
 * any exception before it is replaced by ExchangeExceptions, which carries no message, so the
 * details survive only in the log.
 */
using System;
using TORTEZA.Common.BaseClasses;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.ADExchangeManager;

namespace TORTEZA.ExchangeWriter
{
   public class ExchangeFactory : IMailboxWriterFactory
    {
    
        /// <summary>
        /// Shared by all factory instances and created by the static constructor below before any
        /// instance member runs.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile;

        /// <summary>
        /// A writer is returned even when a step reports failure without throwing, so a non-null
        /// result does not mean it is logged on. A step that throws is logged and reaches the
        /// caller as ExchangeExceptions.
        /// </summary>
        public override TORTEZA.Writer.IMailboxWriter.IMailboxWriter CreateInstance(TORTEZA.Writer.SysWriterCommon.CreateMailboxWriterParams p_objCreateParam)
        {

            //If p_objCreateParam is null no need to proceed.
            ExchangeWriter   objMailboxWriter = null  ;
            try
            {
                // These throws land in the generic catch below, which logs them and throws
                // ExchangeExceptions.
                if (p_objCreateParam == null)
                    throw new Exception("CreateMailboxWriterParams is null");
                // The path is checked before the writer is built because the ExchangeWriter
                // constructor hands it straight to RedemptionMethods.
                if (string.IsNullOrEmpty( p_objCreateParam.tempPath))
                    throw new Exception("temp storage path is empty");

                objMailboxWriter = new ExchangeWriter(p_objCreateParam.tempPath);
              
                //Check the type of p_objCreateParam.userInfo
                if (p_objCreateParam.userInfo != null)
                {
                    // Matching is on the upper-cased full type name, so only these exact types
                    // match. A subclass, or any other type, leaves the switch and gets the writer
                    // back without a logon.
                    switch (p_objCreateParam.userInfo.GetType().ToString().ToUpperInvariant())
                    {
                        case "TORTEZA.WRITER.SYSWRITERCOMMON.CREATEEXCHUSERANDMAILBOX":
                            {
                                System.DirectoryServices.DirectoryEntry objAddedDirEntry = null;
                                var objCreateExchUsrAndMailboxInfo = p_objCreateParam.userInfo as TORTEZA.Writer.SysWriterCommon.CreateExchUserAndMailbox;
                                if (objCreateExchUsrAndMailboxInfo != null)
                                {
                                    var objADexOperations = new ADOperations();
                                    // AddUser must both report success and return an entry. If
                                    // either fails, the code breaks out and hands back the writer
                                    // without a logon.
                                    if (objADexOperations.AddUser(objCreateExchUsrAndMailboxInfo, out objAddedDirEntry))
                                    {
                                        if (objAddedDirEntry != null)
                                        {
                                            bool blMailboxCreated = false;
                                            //Replace the path from the one returned by the AddUser method
                                            var strUpath = objAddedDirEntry.Path;
                                            var objMailBoxInfo = new CreateExchangeMailBox();

                                            string strPrimaryEmail = objCreateExchUsrAndMailboxInfo.UserObj.SamAccountName + "@" + objCreateExchUsrAndMailboxInfo.UserObj.domainName;

                                            // The mailbox is created with the admin credentials
                                            // from the request. Success comes back only through
                                            // the out flag.
                                            objMailBoxInfo.CreateMailBoxForUser(objCreateExchUsrAndMailboxInfo.UserAdmin.UserName, objCreateExchUsrAndMailboxInfo.UserAdmin.Password,
                                                strUpath, objCreateExchUsrAndMailboxInfo.UserObj.SamAccountName, strPrimaryEmail
                                                , objCreateExchUsrAndMailboxInfo.UserObj.pathOfMailStore, objCreateExchUsrAndMailboxInfo.UserObj.MSExchangeServerPath, out blMailboxCreated);
                                            if (blMailboxCreated)
                                            {

                                                // The logon uses exchServerName, while mailbox
                                                // creation above used MSExchangeServerPath and
                                                // pathOfMailStore.
                                                if (objMailboxWriter.LogonExchangeMailbox(objCreateExchUsrAndMailboxInfo.UserObj.SamAccountName,
                                                    objCreateExchUsrAndMailboxInfo.UserObj.exchServerName, strPrimaryEmail))
                                                    return objMailboxWriter;
                                            }
                                        }
 
                                    }
                                }
                                break;
                            }//End "TORTEZA.WRITER.SYSWRITERCOMMON.CREATEEXCHUSERANDMAILBOX"
                        case "TORTEZA.WRITER.SYSWRITERCOMMON.EXCHANGEUSERCREDENTIALS":
                            {
                                var objExchUserCred = p_objCreateParam.userInfo as TORTEZA.Writer.SysWriterCommon.ExchangeUserCredentials;

                                // The && short-circuits, so a logon is tried only when the cast
                                // succeeded.
                                if ((objExchUserCred != null) && (objMailboxWriter.LogonExchangeMailbox(objExchUserCred)))
                                {
                                    return objMailboxWriter;
                                }
                                break;
                            }
                    }//End of switch

                }//end of if (p_objCreateParam.userInfo != null)

            }
            catch (Constants.ExchangeExceptions exchExp)
            {
                // ExchangeExceptions raised inside the try pass through without a second log entry
                // or wrapping.
                throw exchExp;
            }
            catch (Exception ex)
            {
                // The message and the stack trace go in as two separate log entries.
                m_objLogFile.LogError("ExchangeFactory", "CreateInstance", ex.Message);
                m_objLogFile.LogError("ExchangeFactory", "CreateInstance", ex.StackTrace);
                throw new Constants.ExchangeExceptions();
            }

            // Reached when userInfo is null, its type matches no case, or a step returns false.
            return objMailboxWriter;
                    
        }//End CreateInstance
        static ExchangeFactory() { m_objLogFile = new Logger.ExceptionLogger(""); }

    }
}
