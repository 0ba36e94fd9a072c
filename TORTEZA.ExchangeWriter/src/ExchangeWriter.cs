using System;
using TORTEZA.Writer.IMailboxWriter;
using TORTEZA.Common.BaseClasses;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;

namespace TORTEZA.ExchangeWriter
{

    /// <summary>
    /// Wraps one RedemptionMethods instance built for the temp path. Folder creation, item writes,
    /// logon and release are all forwarded to it, and each item write is reported through the
    /// success or failure event. A GUID created per writer becomes the ReaderID on every ItemInfo
    /// it reports, and GetWriterID returns it. The factory performs the logon before handing the
    /// writer to its caller.
    /// </summary>
    internal class ExchangeWriter : IMailboxWriter, TORTEZA.Writer.IWriter
    {
        public event TORTEZA.Writer.IMailboxWriter.UserAuthentication eve_UserAuthentication;

        /// <summary>
        /// Shared by every writer and created by the static constructor at the end of the class.
        /// </summary>
        public static Logger.ExceptionLogger m_objLogFile ;
        /// <summary>
        /// Created once per writer in the constructor. Every folder, item and logon call goes
        /// through it.
        /// </summary>
        private RedemptionMethods m_redemptionMethods = null;
        internal Guid m_writerGUID;
        private string m_tempPath = null;
        public bool m_blDiskFullContinue;

        internal ExchangeWriter(string p_tempPath)
        {
            m_writerGUID = System.Guid.NewGuid();
            m_tempPath = p_tempPath;
            m_redemptionMethods = new RedemptionMethods(p_tempPath);
        }


     
        public bool AddFolder(Folder p_objFolder)
        {
            // The Folder is passed as given here, whereas AddItem first resolves it through
            // getFolder.
            return m_redemptionMethods.AddFolder(p_objFolder);
           
           
        }

        public event TORTEZA.Writer.ExportDriveFull OnExportDriveFull;
        public event TORTEZA.Writer.ExportFailure OnExportFailure;
        public event TORTEZA.Writer.ExportSuccess OnExportSuccess;
        public event TORTEZA.Writer.ExportFileNameChanged onExportFileNameChanged;

        /// <summary>
        /// Adds the item specified by the given params into the specified folder.
        /// </summary>
        /// <param name="p_objFolder">Folder into which the item is to be created.</param>
        /// <param name="p_objParams">CreateParams object ref.</param>
        /// <returns>Success/Failure of the operation.</returns>
        public bool AddItem(Folder p_objFolder, CreateParams p_objParams)
        {
            bool f_blnReturn = false ;
            try
            {
                // A null folder or null params returns false without raising either event.
                if (p_objFolder != null && p_objParams != null)
                {
                    TORTEZA.Writer.ItemInfo objItmInfo = new TORTEZA.Writer.ItemInfo();
                    // The ID is set before addItem, which gets the info by ref, so either event
                    // sees this writer's ID.
                    objItmInfo.ReaderID = m_writerGUID.ToString();
                  
                       // getFolder maps the Folder to the Redemption-side folder before the
                       // generic message item is written into it.
                       if ( m_redemptionMethods.addItem(m_redemptionMethods.getFolder(p_objFolder), p_objParams.objGenericMsgItem, ref objItmInfo))
                       {
                            f_blnReturn = true;
                            // The events are raised inside the try. If a handler throws, the catch
                            // below logs it, and AddItem returns false even though the item was
                            // added.
                            RaiseOnExportSuccess(objItmInfo); 
                       }
                       else
                            RaiseOnExportFailure(objItmInfo);

                       
                }


            }
            catch (Exception eX)
            {
                
                // An exception is logged and reported only as false. No failure event is raised.
                m_objLogFile.LogError("ExchangeWriter", "AddItem", eX.Message);
                 m_objLogFile.LogError("ExchangeWriter", "AddItem", eX.StackTrace);
                return false;
            }
            return f_blnReturn;
        }

        /// <summary>
        /// Gets the writer ID.
        /// </summary>
        /// <returns>Object ID.</returns>
        public System.Guid GetWriterID()
        {
            return this.m_writerGUID;
        }

        /// <summary>
        /// Raises the <see cref="OnExportDriveFull"/>
        /// event.
        /// </summary>
        public void RaiseOnExportDriveFull()
        {
            // With no subscribers nothing happens.
            if (OnExportDriveFull != null)
                OnExportDriveFull();
        }

        /// <summary>
        /// Raises the <see cref="OnExportFailure"/>
        /// event.
        /// </summary>
        /// <param name="p_Info">Item information.</param>
        public void RaiseOnExportFailure(TORTEZA.Writer.ItemInfo p_Info)
        {
            if (OnExportFailure != null)
                OnExportFailure(p_Info);
        }

        /// <summary>
        /// Raises the <see cref="OnExportSuccess"/>
        /// event.
        /// </summary>
        /// <param name="p_Info">Item information.</param>
        public void RaiseOnExportSuccess(TORTEZA.Writer.ItemInfo p_Info)
        {
            if (OnExportSuccess != null)
                OnExportSuccess(p_Info);
        }

        /// <summary>
        /// Release all
        /// </summary>
        public void Release()
        {
            m_redemptionMethods.Release ();
        }
        /// <summary>
        /// LogonExchangeMailbox
        /// </summary>
        internal bool LogonExchangeMailbox(TORTEZA.Writer.SysWriterCommon.ExchangeUserCredentials f_exchUserCred)
        {
           // The factory uses this overload for the ExchangeUserCredentials case.
           return  m_redemptionMethods.LogonExchangeMailbox(f_exchUserCred);
            
         
        }

        internal bool LogonExchangeMailbox(string SamAccountName, string ExchangeServerName, string Email)
        {
            // The factory uses this overload right after creating a new user and mailbox.
            return m_redemptionMethods.LogonExchangeMailbox(SamAccountName, ExchangeServerName, Email);

        }    

        #region IMailboxWriter Members

        /// <summary>
        /// Only stored here. Nothing in this class reads it.
        /// </summary>
        public bool DiskFullContinue
        {
            get
            {
                return m_blDiskFullContinue;
            }
            set
            {
                m_blDiskFullContinue = value;
            }
        }

        #endregion
         static ExchangeWriter() { m_objLogFile = new Logger.ExceptionLogger(""); }
    }
}
