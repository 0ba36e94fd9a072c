/*
 * Writes items from the program's message model into an Exchange mailbox through a Redemption RDO
 * session. LogonExchangeMailbox opens the session, looking up the home server in Active Directory
 * when given credentials and retrying as a hosted logon with UseROH on failure; getFolder then
 * resolves or creates a folder path through that session. addItem picks a Save method by the
 * item's runtime type. That method copies fields onto a new RDO item and adds attachments through
 * addAttachment, plus recurrence through SetRecurrence for appointments, before saving. Errors are
 * mostly logged through the shared static logger and returned as false or null; Release logs off.
 */
using System;
using System.Linq;
using System.Text;
using Logger;
using System.Collections;
using System.Globalization;
using System.IO;
using TORTEZA.Writer;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;


namespace TORTEZA.ExchangeWriter
{
	/// <summary>
	/// Holds one Redemption session per instance plus the temp directory used for attachment files,
	/// while the logger is static and shared by every instance. Methods that take an RDOFolder work
	/// on whatever folder the caller passes, usually one returned by getFolder on the same
	/// instance. getFolder needs a successful logon first, because it resolves paths through
	/// m_rdoSession.
	/// </summary>
	class RedemptionMethods
	{
		#region Member Variables
		
		/// <summary>
		/// Set by both LogonExchangeMailbox overloads and read by getFolder and Release. Once it is
		/// non-null, both logon overloads skip logging on and only return its LoggedOn value, so a
		/// failed or logged-off session is not replaced by a later logon call on the same instance.
		/// </summary>
		Redemption.RDOSession m_rdoSession;
			
		Redemption.RDOStore m_rdoStore;

		Redemption.RDOFolder m_IPMRootFolder;

		/// <summary>
		/// Base directory for attachment files. addAttachment builds an Attach subdirectory under
		/// it, writes ordinary attachments there one at a time and removes the whole subdirectory
		/// when an item's attachments are done. When it is null or empty, ordinary file attachments
		/// are not added at all.
		/// </summary>
		string m_tempPath;

		/// <summary>
		/// Public and static, so every instance writes to the same logger. It is created by the
		/// static constructor, which runs before any instance member can use it.
		/// </summary>
		public static ExceptionLogger m_objLogFile;
               
                string m_UserSamAccountName;
		#endregion
		#region constructor
		/// <summary>
		/// Only stores the temp path and clears the other fields; no session is opened here, so
		/// LogonExchangeMailbox must succeed before getFolder can resolve any folder.
		/// </summary>
		internal RedemptionMethods(string p_tempPath)
		{
			m_rdoSession = null;
			m_rdoStore = null;
			m_IPMRootFolder = null;
			m_tempPath = null;
                        m_UserSamAccountName="";
			m_tempPath = p_tempPath;
		}
		#endregion

		#region functions


		/// <summary>
		/// To logon on the redemption session
		/// </summary>
		/// <param name="p_SamAccountName">Sam account name of the user</param>
		/// <param name="p_ExchServerName">Exchange server name</param>
		/// <param name="p_UserSMTPAdd">SMTP address of the user</param>
		/// <returns>true / false</returns>
		internal bool LogonExchangeMailbox(string p_SamAccountName, string p_ExchServerName,string p_UserSMTPAdd)
		{
			// Stays false when either the account name or the server name is null or empty. In
			// that case no session object is created and m_rdoSession stays null, so a later call
			// can still try to log on.
			bool returnVal = false;
			// An existing session short-circuits everything: the method returns its LoggedOn value
			// without checking that it belongs to the same account or server.
			if (null == m_rdoSession)
			{
				try
				{
					if (!String.IsNullOrEmpty(p_SamAccountName) && !String.IsNullOrEmpty(p_ExchServerName))
					{
							// The session is stored in the field before logging on, so if the
							// logon below throws, the outer catch replaces it with a fresh session
							// object for the hosted attempt.
							m_rdoSession = new Redemption.RDOSessionClass();
							m_rdoSession.LogonExchangeMailbox(p_SamAccountName, p_ExchServerName);
							returnVal = m_rdoSession.LoggedOn;
							// Reading ExchangeMailboxServerName acts as a probe of the direct
							// logon. If the read throws, the session is replaced by a new one with
							// UseROH turned on and a hosted logon using the SMTP address and the
							// account name, with an empty third argument.
							try
							{
								string strMailboxServerName = this.m_rdoSession.ExchangeMailboxServerName;
							}
							catch (Exception ex)
							{
								
								m_rdoSession = new Redemption.RDOSessionClass();
								m_rdoSession.ExchangeConnectionProperties.UseROH = true;
								m_rdoSession.LogonHostedExchangeMailbox(p_UserSMTPAdd, p_SamAccountName, "");
							}
					}
					else
						returnVal = false;
					
				}
				catch (Exception e)
				{
					// Any exception from the direct path lands here and gets one more try through
					// a hosted logon with UseROH on. Success returns true at once. Otherwise the
					// original error's message and stack trace are logged and ExchangeExceptions
					// is thrown, so callers must handle an exception as well as a false result. An
					// exception from this hosted logon itself is not caught and propagates to the
					// caller.
					m_rdoSession = new Redemption.RDOSessionClass();
					m_rdoSession.ExchangeConnectionProperties.UseROH = true;
					m_rdoSession.LogonHostedExchangeMailbox(p_UserSMTPAdd, p_SamAccountName, "");
					returnVal = m_rdoSession.LoggedOn;
					if (returnVal) { return returnVal; }
					m_objLogFile.LogError("RedemptionMethods", "LogonExchangeMailbox", e.Message);
					m_objLogFile.LogError("RedemptionMethods", "LogonExchangeMailbox", e.StackTrace);
					returnVal = false;
					throw new Constants.ExchangeExceptions();
				}
			}
			else
				returnVal = m_rdoSession.LoggedOn;
			return returnVal;
		}

		/// <summary>
		/// Same flow as the string overload, but the server name comes from the directory lookup
		/// instead of from the caller. The account and SMTP values are taken from the credentials
		/// unchanged, so an account name with an @ suffix is passed to the logon as given, even
		/// though the lookup strips that suffix for its search.
		/// </summary>
		internal bool LogonExchangeMailbox(TORTEZA.Writer.SysWriterCommon.ExchangeUserCredentials f_exchUserCred)
		{
			string p_SamAccountName = f_exchUserCred.SamAccountName;
			
			// The directory lookup runs before the m_rdoSession check, so it happens even when a
			// session already exists. When no session exists yet, a null or empty result makes
			// this call return false without logging on.
			string p_ExchServerName = getExchServerName(f_exchUserCred);
		
			string p_UserSMTPAdd = f_exchUserCred.UserSMTPAdd;

			bool returnVal = false;
			if (null == m_rdoSession)
			{
				try
				{
					if (!String.IsNullOrEmpty(p_SamAccountName) && !String.IsNullOrEmpty(p_ExchServerName))
					{
						
						m_rdoSession = new Redemption.RDOSessionClass();
						m_objLogFile.LogError("RedemptionMethods", " p_SamAccountName" + p_SamAccountName, "");
						m_objLogFile.LogError("RedemptionMethods", " p_ExchServerName" + p_ExchServerName, "");
                                                m_rdoSession.LogonExchangeMailbox(p_SamAccountName, p_ExchServerName);
						returnVal = m_rdoSession.LoggedOn;
						// A trace entry follows the probe read only when the read succeeds, so a
						// log without LogonExchangeMailboxdone after the names shows that the
						// hosted fallback in the catch was taken.
						try
						{
							 string strMailboxServerName = this.m_rdoSession.ExchangeMailboxServerName;
							 m_objLogFile.LogError("RedemptionMethods", "LogonExchangeMailboxdone:", "");
						}
						catch (Exception ex)
						{
							
							// Same UseROH hosted fallback as in the string overload, using the
							// SMTP address and account name from the credentials.
							m_rdoSession = new Redemption.RDOSessionClass();
							m_rdoSession.ExchangeConnectionProperties.UseROH = true;
							m_rdoSession.LogonHostedExchangeMailbox(p_UserSMTPAdd, p_SamAccountName, "");
						}
					}
					else
						returnVal = false;

				}
				catch (Exception e)
				{
					// getExchServerName runs before this try and catches and logs its own errors,
					// so only logon failures reach here. The handling matches the string overload:
					// one hosted retry, an early true on success, and otherwise logging and
					// ExchangeExceptions.
					m_rdoSession = new Redemption.RDOSessionClass();
					m_rdoSession.ExchangeConnectionProperties.UseROH = true;
					m_rdoSession.LogonHostedExchangeMailbox(p_UserSMTPAdd, p_SamAccountName, "");
					returnVal = m_rdoSession.LoggedOn;
					if (returnVal) { return returnVal; }
					m_objLogFile.LogError("RedemptionMethods", "LogonExchangeMailbox", e.Message);
					m_objLogFile.LogError("RedemptionMethods", "LogonExchangeMailbox", e.StackTrace);
					returnVal = false;
					throw new Constants.ExchangeExceptions();
				}
			}
			else
				returnVal = m_rdoSession.LoggedOn;
			return returnVal;
		}

		
		/// <summary>
		/// Finds the user's Exchange home server name in Active Directory. It first searches the
		/// current domain found through rootDSE, and only when that leaves the result null does it
		/// search again through the server in ExchangeActDirIP, bound as the admin user. A user
		/// found without the attribute also leaves null and so triggers the second search. An empty
		/// string means the first search found the user but reading the attribute threw, which
		/// skips the second search.
		/// </summary>
		public string getExchServerName(TORTEZA.Writer.SysWriterCommon.ExchangeUserCredentials f_exchUserCred)
		{
			//Null field, no result found
			string returnValue = null;
			
			//AD path object
			string ADDomainPath = null;
			string strADUserName = f_exchUserCred.SamAccountName;
                        // Only the part before the first @ is used as the sAMAccountName, e.g.
                        // abc@x becomes abc; a name without @ is used unchanged, and a null name
                        // stays null.
                        if (strADUserName != null && strADUserName.Contains("@"))
                        {
                                      strADUserName = strADUserName.Substring(0, strADUserName.IndexOf("@"));
                        }

			//Domain admin user account name
			string UserName = f_exchUserCred.UserAdmin.UserName;

			//Domain admin user account password
			string Password = f_exchUserCred.UserAdmin.Password;

			string adPath = f_exchUserCred.ExchangeActDirIP;

			// Escapes LDAP filter metacharacters as \hh, for both searches below. The backslash
			// must be replaced first, otherwise the backslashes added by the later replacements
			// would be escaped again. Example: "a*b" becomes "a\2ab".
			string filterUserName = strADUserName?.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");

			DirectoryEntry RootDSE; DirectorySearcher ds; SearchResult r; DirectoryEntry user;
			try
			{
				//next create a DirectoryEntry that points to the LDAP://rootDSE and
				RootDSE = new DirectoryEntry("LDAP://rootDSE");

				//Use the root dse directory entry to get the current domain name
				if (RootDSE != null && RootDSE.Properties["defaultNamingContext"].Value != null)
				{
					
					ADDomainPath = RootDSE.Properties["defaultNamingContext"].Value.ToString();

					if (! String.IsNullOrEmpty(ADDomainPath))
					{
						//create the DirectoryEntry with LDAP path
						RootDSE = new DirectoryEntry("LDAP://" + ADDomainPath);
						//After creating LDAP connection to current domain
						//Create and initiate DirectorySearch object
						if (RootDSE != null)
						{
							// Matches user objects by the escaped account name, e.g. account abc
							// gives the filter (&(objectClass=USER)(sAMAccountName=abc)).
							ds = new DirectorySearcher(RootDSE, "(&(objectClass=USER)" + "(sAMAccountName=" + filterUserName + "))");

							// FindOne returns null when nothing matches, so GetDirectoryEntry on
							// it then throws and the catch below logs the error. The result stays
							// null and the fallback search runs.
							try
							{
								//and use it to search for the user
								r = ds.FindOne();
								//Get directory entry object
								user = r.GetDirectoryEntry();

								//Dont think GetDirectoryEntry will return 'null'
								//will throw up some exception
								//assume for now it will return some entry
								if (user != null)
								{
									
									try
									{
										// A missing attribute value keeps the result null, so the
										// admin-bound fallback search still runs for this user.
										if (user.Properties[Constants.General.MS_EXCHANGE_HOME_SERVER_NAME].Value != null)
											returnValue = user.Properties[Constants.General.MS_EXCHANGE_HOME_SERVER_NAME].Value.ToString();
										

										//Prepare the directory service path object
										//from 'returnValue'
										
                                                                                if (!String.IsNullOrEmpty(returnValue))
                                                                                {
                                                                                        // Keeps only the text after the last CN=, matched
                                                                                        // without regard to case and upper-cased, e.g.
                                                                                        // /o=Org/cn=Servers/cn=exch01 becomes EXCH01. The
                                                                                        // greater-than-zero test means a value whose only
                                                                                        // CN= sits at index 0 is returned as it is, prefix
                                                                                        // included.
                                                                                        if (returnValue.ToUpper().LastIndexOf("CN=") > 0)
                                                                                        {
                                                                                                returnValue = returnValue.Substring(
                                                                                                        returnValue.ToUpper().LastIndexOf("CN="));

                                                                                                //Remove the 'CN=" portion from the server name
                                                                                                returnValue = returnValue.ToUpper().Replace("CN=", "");
                                                                                        }
                                                                                }
										 
									}
									catch (Exception Ex)
									{
										// An empty string here, unlike null, stops the fallback
										// search below, whose check is for null only. The logon
										// caller treats empty and null alike through
										// IsNullOrEmpty.
										returnValue = String.Empty;
										
									}
								}
								else
								{
									
									m_objLogFile.LogError("RedemptionMethods", "getExchServerName", "Could not find the user " + strADUserName);

								}
							}
							catch (Exception Ex)
								
							{
									// Covers a search with no match as well as connection and
									// query errors; each of them leaves the result null, so the
									// fallback search runs.
									m_objLogFile.LogError("RedemptionMethods", "getExchServerName", Ex.Message);
									m_objLogFile.LogError("RedemptionMethods", "getExchServerName", Ex.StackTrace);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Reached when rootDSE or the domain entry cannot be read; the result stays null,
				// so the fallback search below is tried.
				m_objLogFile.LogError("RedemptionMethods", "getExchServerName", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "getExchServerName", e.StackTrace);
			}
			if (returnValue == null)
			{
				try
				{
					// The fallback runs only for a null result. A user found here without the
					// attribute makes the index [0] throw; returnValue is assigned only after the
					// whole expression succeeds, so it stays null and the catch logs the error.
					string adPathUser = "LDAP://" + adPath;
					
					// The same search for the user's home server, through the given directory
					// server and bound as the admin.
					DirectoryEntry adServerEntry = new DirectoryEntry(adPathUser, UserName, Password);
					// Unlike the first search, this filter requires a mailnickname value and
					// objectCategory=person instead of objectClass=USER, so only person objects
					// that have a mail nickname match.
					DirectorySearcher userSearcher = new DirectorySearcher("(&(mailnickname=*)(objectCategory=person)(sAMAccountName=" + filterUserName + "))");
					userSearcher.SearchRoot = adServerEntry;
					userSearcher.SearchScope = SearchScope.Subtree;

					// A user that is not found makes FindOne return null, and the catch below
					// leaves the result null.
					returnValue = userSearcher.FindOne().Properties[Constants.General.MS_EXCHANGE_HOME_SERVER_NAME][0].ToString();
					// Same CN= trimming as in the first search, with the same upper-casing and the
					// same rule for a CN= at index 0.
					if (returnValue.ToUpper().LastIndexOf("CN=") > 0)
						returnValue = returnValue.Substring(returnValue.ToUpper().LastIndexOf("CN=")).ToUpper().Replace("CN=", "");
					
				}
				catch (Exception e)
				{
					m_objLogFile.LogError("RedemptionMethods", "getExchServerName", e.Message);
					m_objLogFile.LogError("RedemptionMethods", "getExchServerName", e.StackTrace);
				}
			}
			// Either null or a server name, upper-cased whenever the CN= trimming applied; the
			// logon overload treats null and empty alike.
			return returnValue;
		}

		/// <summary>
		/// To get Sam account name of an user in string format
		/// </summary>
		/// <param name="f_searchResult">SearchResult Object</param>
		/// <returns>sam account name</returns>
		private string GetUserSamAccountName(SearchResult f_searchResult)
		{
			// Returns the first value of the MS_EXCHANGE_SAM_ACCOUNT_NAME property of a search
			// result, or empty when that property has no values. A null search result throws
			// inside the try, is logged, and also yields empty.
			string returnValue = "";
			try
			{
				ResultPropertyValueCollection coll = f_searchResult.Properties[Constants.General.MS_EXCHANGE_SAM_ACCOUNT_NAME];

				//If sam account name found in result then assign it to the return value
				//Otherwise assign empty string
				if (coll.Count > 0)
					returnValue = coll[0].ToString();
			}
			catch (Exception Ex)
			{
				m_objLogFile.LogError("RedemptionMethods", "GetUserSamAccountName", Ex.Message);
				m_objLogFile.LogError("RedemptionMethods", "GetUserSamAccountName", Ex.StackTrace);
			}
			return returnValue;
		}

		/// <summary>
		/// Get Redemption folder object of the destination folder
		/// </summary>
		/// <param name="p_objFolder">Destination folder object(Folder)</param>
		/// <returns>Redemptio folder object</returns>
		internal Redemption.RDOFolder getFolder(TORTEZA.SysMessagingItems.Folder p_objFolder)
		{
			// Walks the destination path one segment at a time from the top of the store, creates
			// each segment that cannot be opened and returns the deepest folder. A null folder or
			// an empty m_folderPath returns null without touching the session, and any error
			// outside the per-segment creation is logged and also returns null.
			string[] folderArray = null;
			string strFolderName = string.Empty;
			string strDestFolder = string.Empty;
			Redemption.RDOFolder rdoFolder = null;
			Redemption.RDOFolder returnFolder = null;
			char[] splitter = { '\\' };
			try
			{
				if (null != p_objFolder && !String.IsNullOrEmpty(p_objFolder.m_folderPath))
				{
					strDestFolder = p_objFolder.m_folderPath;
					// The root lookup string is two backslash characters. Each segment is appended
					// as a backslash plus its name, so for an m_folderPath of \A\B the lookups are
					// \\ followed by \A, then \\ followed by \A\B.
					strFolderName = "\\\\";
					rdoFolder = m_rdoSession.GetFolderFromPath(strFolderName);
					// Leading backslashes are dropped and empty segments removed, so \A\\B and A\B
					// both give the segments A and B. A path made only of backslashes leaves
					// folderArray null, and the root lookup's folder is returned.
					strDestFolder = strDestFolder.TrimStart(new char[] { '\\' });
					if (!String.IsNullOrEmpty(strDestFolder))
						folderArray = strDestFolder.Split(splitter, StringSplitOptions.RemoveEmptyEntries);

					if (folderArray != null)
					{
						for (int i = 0; i < folderArray.Length; i++)
						{
							string folderName = folderArray[i];
							strFolderName += "\\" + folderName;
							// A lookup that throws is taken to mean the segment does not exist,
							// and the segment is then created under the last folder resolved.
							// Intermediate segments get the olFolderInbox value and only the last
							// one gets the value mapped from m_FolderType, e.g. a calendar path
							// A\B creates A with olFolderInbox and B with olFolderCalendar. If Add
							// throws, the outer catch logs it and null is returned.
							try
							{
								rdoFolder = m_rdoSession.GetFolderFromPath(strFolderName);
							}
							catch (Exception e)
							{
								if (i == folderArray.Length - 1)
									rdoFolder = rdoFolder.Folders.Add(folderName, returnFolderType(p_objFolder.m_FolderType));
								else
									rdoFolder = rdoFolder.Folders.Add(folderName, (int)Redemption.rdoDefaultFolders.olFolderInbox);
							}
						}
					}
				
				// Only reached for a non-empty path; the folder returned is whatever the last
				// lookup or creation produced.
				returnFolder = rdoFolder;
			}
			}
			catch (Exception e)
			{
				m_objLogFile.LogError("RedemptionMethods", "getFolder", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "getFolder", e.StackTrace);
			}
			return returnFolder;
		}

		/// <summary>
		/// Checks whether a folder's name is the top of information store in one of the known languages
		/// </summary>
		/// <param name="folderName">Folder Name</param>
		/// <returns>true/false</returns>
		private bool checkFolderNameTOIS(string folderName)
		{
			// Case-sensitive substring test against a fixed list of localized names, so any name
			// containing one of them, even with extra text around it, returns true. A null name
			// throws NullReferenceException to the caller.
			if (folderName.Contains("Top of Information Store") || folderName.Contains("Oberste Ebene des Informationsspeichers") ||
				folderName.Contains("Vrh Information Store") || folderName.Contains("Toppen af Information Store") ||
				folderName.Contains("Tuktok ng Impormasyon Store") || folderName.Contains("Haut de la banque d'informations") ||
				folderName.Contains("Επιστροφή στην αρχή της αποθήκευσης πληροφοριών") || folderName.Contains("עליון של מאגר המידע") ||
				folderName.Contains("Atas informasi toko") || folderName.Contains("Barr an Sábháil Faisnéise") ||
				folderName.Contains("インフォメーションストアの先頭") || folderName.Contains("Top of notitia Store") ||
				folderName.Contains("К началу Information Store") || folderName.Contains("Bilgi Deposu En"))
				return true;
			else
				return false;
		}

		/// <summary>
		/// To create folder
		/// </summary>
		/// <param name="p_objFolder">Folder Object(Folder)</param>
		/// <returns>true/false</returns>
		internal bool AddFolder(TORTEZA.SysMessagingItems.Folder p_objFolder)
		{
			// Folder creation is a side effect of getFolder, which this turns into true or false.
			// getFolder catches its own errors, so false covers a null argument, an empty path and
			// a failed lookup or creation alike.
			bool returnVal = false;
			try
			{
				Redemption.RDOFolder rdoFolder = getFolder(p_objFolder);
				if (null != rdoFolder)
					returnVal = true;
			}
			catch (Exception e)
			{
				m_objLogFile.LogError("RedemptionMethods", "AddFolder", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "AddFolder", e.StackTrace);
			}
			return returnVal;
		}

		/// <summary>
		/// Maps the program's folder type onto the Redemption default-folder value passed when a
		/// folder is created. olFolderInbox is the result for any type not listed;
		/// distribution-list folders share the contacts value, and mail, inbox and sent folders
		/// share the inbox value.
		/// </summary>
		private int returnFolderType(TORTEZA.SysMessagingItems.FolderType objFolderType)
		{
			int returnValue = (int)Redemption.rdoDefaultFolders.olFolderInbox;
			try
			{
				switch (objFolderType)
				{
					case TORTEZA.SysMessagingItems.FolderType.NoteFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderNotes; break;
					case TORTEZA.SysMessagingItems.FolderType.CalendarFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderCalendar; break;
					case TORTEZA.SysMessagingItems.FolderType.JournalFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderJournal; break;
					case TORTEZA.SysMessagingItems.FolderType.MailFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderInbox; break;
					case TORTEZA.SysMessagingItems.FolderType.TaskFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderTasks; break;
					case TORTEZA.SysMessagingItems.FolderType.ContactFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderContacts; break;
					case TORTEZA.SysMessagingItems.FolderType.DistListFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderContacts; break;
					case TORTEZA.SysMessagingItems.FolderType.InboxFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderInbox; break;
					case TORTEZA.SysMessagingItems.FolderType.SentFolder: returnValue = (int)Redemption.rdoDefaultFolders.olFolderInbox; break;
				}

			}
			catch (Exception)
			{
				return (int)Redemption.rdoDefaultFolders.olFolderInbox;
			}
			return returnValue;
		}

		/// <summary>
		/// Creates a new item in p_rdoFolder of the kind matching the message's runtime type, lets
		/// the matching Save method copy fields and attachments and save it, and records the item
		/// type in p_itemInfo. The item is added to the folder before any field is copied. Returns
		/// false for a null message or folder or when the Save method fails; errors thrown here are
		/// logged.
		/// </summary>
		internal bool addItem(Redemption.RDOFolder p_rdoFolder, TORTEZA.SysMessagingItems.GenericMessageItem p_genericMessageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo)
		{
			bool returnValue = false;
			try
			{
				if ((null != p_genericMessageItem) && (null != p_rdoFolder))
				{
					// Dispatch is by the upper-cased full type name, so a subclass of these types,
					// or any unlisted type, takes the default mail path, where SaveMailItem
					// returns false unless the object is a Mail. Placing default first does not
					// change that it runs only when no case label matches.
					switch (p_genericMessageItem.GetType().ToString().ToUpperInvariant())
					{
						default:
							Redemption.RDOMail rdoMail = p_rdoFolder.Items.Add(Redemption.rdoItemType.olMailItem);
							if (null != rdoMail) returnValue = SaveMailItem(p_rdoFolder, rdoMail, p_genericMessageItem, ref p_itemInfo, true);
							// Type is set even when the Add returned null or the save failed, so
							// callers should read it together with the returned value.
							p_itemInfo.Type = ItemType.tMail;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.APPOINTMENTITEM":
							Redemption.RDOAppointmentItem rdoAppointmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olAppointmentItem) as Redemption.RDOAppointmentItem;
							if (null != rdoAppointmentItem) returnValue = SaveAppointmentItem(p_rdoFolder, rdoAppointmentItem, p_genericMessageItem, ref p_itemInfo, true);
							p_itemInfo.Type = ItemType.tAppointment;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.CONTACTITEM":
							Redemption.RDOContactItem rdoContactItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olContactItem) as Redemption.RDOContactItem;
							if (null != rdoContactItem) returnValue = saveContactItem(p_rdoFolder, rdoContactItem, p_genericMessageItem, ref p_itemInfo, true);
							p_itemInfo.Type = ItemType.tContact;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.TASKITEM":
							Redemption.RDOTaskItem rdoTaskItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olTaskItem) as Redemption.RDOTaskItem;
							if (null != rdoTaskItem) returnValue = SaveTaskItem(p_rdoFolder, rdoTaskItem, p_genericMessageItem, ref p_itemInfo, true);
							p_itemInfo.Type = ItemType.tTask;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.JOURNALITEM":
							Redemption.RDOJournalItem rdoJournalItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olJournalItem) as Redemption.RDOJournalItem;
							if (null != rdoJournalItem) returnValue = SaveJournalItem(p_rdoFolder, rdoJournalItem, p_genericMessageItem, ref p_itemInfo, true);
							p_itemInfo.Type = ItemType.tJournal;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.NOTEITEM":
							Redemption.RDONoteItem rdoNoteItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olNoteItem) as Redemption.RDONoteItem;
							if (null != rdoNoteItem) returnValue = SaveNoteItem(p_rdoFolder, rdoNoteItem, p_genericMessageItem, ref p_itemInfo, true);
							// Note items are recorded in p_itemInfo as tMail.
							p_itemInfo.Type = ItemType.tMail;
							break;
						case "TORTEZA.SYSMESSAGINGITEMS.DISTLISTITEM":
							Redemption.RDODistListItem rdoDistListItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olDistributionListItem) as Redemption.RDODistListItem;
							if (null != rdoDistListItem) returnValue = SaveDistListItem(p_rdoFolder, rdoDistListItem, p_genericMessageItem, ref p_itemInfo, true);
							p_itemInfo.Type = ItemType.tDistribution;
							break;
					}
				}
			}
			catch (Exception recordWritingEx)
			{
				m_objLogFile.LogError("RedemptionMethods", "addItem", recordWritingEx.Message);
				m_objLogFile.LogError("RedemptionMethods", "addItem", recordWritingEx.StackTrace);
			}
			return returnValue;
		}

		/// <summary>
		/// To save Contact element
		/// </summary>
		/// <param name="p_rdoContactItem">RedemptionContact item object</param>
		/// <param name="p_messageItem">Contact item object(Contact item)</param>
		/// <returns>true/false</returns>
		private bool saveContactItem(Redemption.RDOFolder p_rdoDestFolder, Redemption.RDOContactItem p_rdoContactItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies a ContactItem's fields onto a new RDO contact, adds its attachments and saves
			// when p_saveItem is set. The first property that throws inside the inner try stops
			// the copy there and is logged; the fields after it stay unset, yet the contact is
			// still saved and true is returned. A message that is not a ContactItem returns false.
			string methodName = "saveContactItem";
			TORTEZA.SysMessagingItems.ContactItem contactItem = null;
			bool returnVal = false;
			try
			{
				contactItem = p_messageItem as TORTEZA.SysMessagingItems.ContactItem;
				if (null != contactItem)
				{
					try
					{
						// Plain and HTML bodies are copied when non-empty. RTF is copied only when
						// the source Body is null, so an empty but non-null Body still keeps RTF
						// out.
						if (!String.IsNullOrEmpty(contactItem.Body)) p_rdoContactItem.Body = contactItem.Body;
						if (!String.IsNullOrEmpty(contactItem.HTMLBody)) p_rdoContactItem.HTMLBody = contactItem.HTMLBody;
						if (!String.IsNullOrEmpty(contactItem.RTFBody) && null == contactItem.Body) p_rdoContactItem.RTFBody = contactItem.RTFBody;
						p_rdoContactItem.AlternateRecipientAllowed = contactItem.AlternateRecipientAllowed;
						// DateTime.MinValue and MaxValue mean unset in the source model, so such
						// dates are not copied; the same rule holds for every date below and in
						// the other Save methods.
						if ((contactItem.Anniversary != DateTime.MinValue) && (contactItem.Anniversary != DateTime.MaxValue)) p_rdoContactItem.Anniversary = contactItem.Anniversary;
						if ((contactItem.Birthday != DateTime.MinValue) && (contactItem.Birthday != DateTime.MaxValue)) p_rdoContactItem.Birthday = contactItem.Birthday;
						p_rdoContactItem.AssistantName = contactItem.AssistantName;
						p_rdoContactItem.AssistantTelephoneNumber = contactItem.AssistantTelephoneNumber;
						p_rdoContactItem.AutoForwarded = contactItem.AutoForwarded;
						p_rdoContactItem.BCC = contactItem.BCC;
						p_rdoContactItem.BillingInformation = contactItem.BillingInformation;
						p_rdoContactItem.Business2TelephoneNumber = contactItem.Business2TelephoneNumber;
						p_rdoContactItem.BusinessAddress = contactItem.BusinessAddress;
						p_rdoContactItem.BusinessAddressCity = contactItem.BusinessAddressCity;
						p_rdoContactItem.BusinessAddressCountry = contactItem.BusinessAddressCountry;
						p_rdoContactItem.BusinessAddressPostalCode = contactItem.BusinessAddressPostalCode;
						p_rdoContactItem.BusinessAddressPostOfficeBox = contactItem.BusinessAddressPostOfficeBox;
						p_rdoContactItem.BusinessAddressState = contactItem.BusinessAddressState;
						p_rdoContactItem.BusinessAddressStreet = contactItem.BusinessAddressStreet;
						p_rdoContactItem.BusinessFaxNumber = contactItem.BusinessFaxNumber;
						p_rdoContactItem.BusinessHomePage = contactItem.BusinessHomePage;
						p_rdoContactItem.BusinessTelephoneNumber = contactItem.BusinessTelephoneNumber;
						p_rdoContactItem.CallbackTelephoneNumber = contactItem.CallbackTelephoneNumber;
						p_rdoContactItem.CarTelephoneNumber = contactItem.CarTelephoneNumber;
						// Categories has its own try, so a failure there is ignored silently and
						// the copy carries on with CC instead of stopping.
						try
						{
							p_rdoContactItem.Categories = contactItem.Categories;
						}
						catch (Exception e)
						{ }
						p_rdoContactItem.CC = contactItem.CC;
						p_rdoContactItem.Children = contactItem.Children;
						p_rdoContactItem.Companies = contactItem.Companies;
						p_rdoContactItem.CompanyMainTelephoneNumber = contactItem.CompanyMainTelephoneNumber;
						p_rdoContactItem.CompanyName = contactItem.CompanyName;
						p_rdoContactItem.ComputerNetworkName = contactItem.ComputerNetworkName;
						p_rdoContactItem.ContactAccount = contactItem.ContactAccount;
						p_rdoContactItem.ConversationTopic = contactItem.ConversationTopic;
						p_rdoContactItem.CustomerID = contactItem.CustomerID;
						if ((contactItem.DeferredDeliveryTime != DateTime.MaxValue) && (contactItem.DeferredDeliveryTime != DateTime.MinValue)) p_rdoContactItem.DeferredDeliveryTime = contactItem.DeferredDeliveryTime;
						p_rdoContactItem.DeleteAfterSubmit = contactItem.DeleteAfterSubmit;
						p_rdoContactItem.Department = contactItem.Department;
						p_rdoContactItem.DownloadPictures = contactItem.DownloadPictures;
						p_rdoContactItem.Email1Address = contactItem.Email1Address;
						p_rdoContactItem.Email1AddressType = contactItem.Email1AddressType;
						p_rdoContactItem.Email1DisplayName = contactItem.Email1DisplayName;
						p_rdoContactItem.Email2Address = contactItem.Email2Address;
						p_rdoContactItem.Email2AddressType = contactItem.Email2AddressType;
						p_rdoContactItem.Email2DisplayName = contactItem.Email2DisplayName;
						p_rdoContactItem.Email3Address = contactItem.Email3Address;
						p_rdoContactItem.Email3AddressType = contactItem.Email3AddressType;
						p_rdoContactItem.Email3DisplayName = contactItem.Email3DisplayName;
						if ((contactItem.ExpiryTime != DateTime.MaxValue) && (contactItem.ExpiryTime != DateTime.MinValue)) p_rdoContactItem.ExpiryTime = contactItem.ExpiryTime;
						p_rdoContactItem.FileAs = contactItem.FileAs;
						// Enum values are cast across by number, so the source enums must use the
						// same numbering as the Redemption enums; the same holds for Gender and
						// SelectedMailingAddress below.
						p_rdoContactItem.FileUnderId = (Redemption.rdoFileUnderId)contactItem.FileUnderId;
						p_rdoContactItem.FirstName = contactItem.FirstName;
						if ((contactItem.FlagDueBy != DateTime.MinValue) && (contactItem.FlagDueBy != DateTime.MaxValue)) p_rdoContactItem.FlagDueBy = contactItem.FlagDueBy;
						p_rdoContactItem.FlagIcon = contactItem.FlagIcon;
						p_rdoContactItem.FlagRequest = contactItem.FlagRequest;
						p_rdoContactItem.FTPSite = contactItem.FTPSite;
						p_rdoContactItem.FullName = contactItem.FullName;
						p_rdoContactItem.Gender = (Redemption.rdoGender)contactItem.Gender;
						p_rdoContactItem.GovernmentIDNumber = contactItem.GovernmentIDNumber;
						p_rdoContactItem.HidePaperClip = contactItem.HidePaperClip;
						p_rdoContactItem.Hobby = contactItem.Hobby;
						p_rdoContactItem.Home2TelephoneNumber = contactItem.Home2TelephoneNumber;
						p_rdoContactItem.HomeAddress = contactItem.HomeAddress;
						p_rdoContactItem.HomeAddressCity = contactItem.HomeAddressCity;
						p_rdoContactItem.HomeAddressCountry = contactItem.HomeAddressCountry;
						p_rdoContactItem.HomeAddressPostalCode = contactItem.HomeAddressPostalCode;
						p_rdoContactItem.HomeAddressPostOfficeBox = contactItem.HomeAddressPostOfficeBox;
						p_rdoContactItem.HomeAddressState = contactItem.HomeAddressState;
						p_rdoContactItem.HomeAddressStreet = contactItem.HomeAddressStreet;
						p_rdoContactItem.HomeFaxNumber = contactItem.HomeFaxNumber;
						p_rdoContactItem.HomeTelephoneNumber = contactItem.HomeTelephoneNumber;
						// Importance is copied only in the range 0 to 2; e.g. 3 or -1 leaves the
						// new item's default.
						if ((contactItem.Importance >= 0) && (contactItem.Importance <= 2)) p_rdoContactItem.Importance = contactItem.Importance;
						p_rdoContactItem.IMAddress = contactItem.IMAddress;
						p_rdoContactItem.Initials = contactItem.Initials;
						p_rdoContactItem.InternetFreeBusyAddress = contactItem.InternetFreeBusyAddress;
						p_rdoContactItem.ISDNNumber = contactItem.ISDNNumber;
						p_rdoContactItem.JobTitle = contactItem.JobTitle;
						p_rdoContactItem.Journal = contactItem.Journal;
						p_rdoContactItem.Language = contactItem.Language;
						p_rdoContactItem.LastName = contactItem.LastName;
						p_rdoContactItem.MailingAddress = contactItem.MailingAddress;
						p_rdoContactItem.MailingAddressCity = contactItem.MailingAddressCity;
						p_rdoContactItem.MailingAddressCountry = contactItem.MailingAddressCountry;
						p_rdoContactItem.MailingAddressPostalCode = contactItem.MailingAddressPostalCode;
						p_rdoContactItem.MailingAddressPostOfficeBox = contactItem.MailingAddressPostOfficeBox;
						p_rdoContactItem.MailingAddressState = contactItem.MailingAddressState;
						p_rdoContactItem.MailingAddressStreet = contactItem.MailingAddressStreet;
						p_rdoContactItem.ManagerName = contactItem.ManagerName;
						// MessageClass is fixed here and does not come from the source item.
						p_rdoContactItem.MessageClass = "IPM.Contact";
						p_rdoContactItem.MiddleName = contactItem.MiddleName;
						p_rdoContactItem.Mileage = contactItem.Mileage;
						p_rdoContactItem.MobileTelephoneNumber = contactItem.MobileTelephoneNumber;
						p_rdoContactItem.NetMeetingAlias = contactItem.NetMeetingAlias;
						p_rdoContactItem.NetMeetingServer = contactItem.NetMeetingServer;
						p_rdoContactItem.NickName = contactItem.NickName;
						p_rdoContactItem.NoAging = contactItem.NoAging;
						p_rdoContactItem.OfficeLocation = contactItem.OfficeLocation;
						p_rdoContactItem.OrganizationalIDNumber = contactItem.OrganizationalIDNumber;
						p_rdoContactItem.OriginatorDeliveryReportRequested = contactItem.OriginatorDeliveryReportRequested;
						p_rdoContactItem.OtherAddress = contactItem.OtherAddress;
						p_rdoContactItem.OtherAddressCity = contactItem.OtherAddressCity;
						p_rdoContactItem.OtherAddressCountry = contactItem.OtherAddressCountry;
						p_rdoContactItem.OtherAddressPostalCode = contactItem.OtherAddressPostalCode;
						p_rdoContactItem.OtherAddressPostOfficeBox = contactItem.OtherAddressPostOfficeBox;
						p_rdoContactItem.OtherAddressState = contactItem.OtherAddressState;
						p_rdoContactItem.OtherAddressStreet = contactItem.OtherAddressStreet;
						p_rdoContactItem.OtherFaxNumber = contactItem.OtherFaxNumber;
						p_rdoContactItem.OtherTelephoneNumber = contactItem.OtherTelephoneNumber;
						p_rdoContactItem.PagerNumber = contactItem.PagerNumber;
						p_rdoContactItem.PersonalHomePage = contactItem.PersonalHomePage;
						p_rdoContactItem.PrimaryTelephoneNumber = contactItem.PrimaryTelephoneNumber;
						p_rdoContactItem.Profession = contactItem.Profession;
						p_rdoContactItem.RadioTelephoneNumber = contactItem.RadioTelephoneNumber;
						p_rdoContactItem.ReadReceiptRequested = contactItem.ReadReceiptRequested;
						p_rdoContactItem.ReceivedByName = contactItem.ReceivedByName;
						p_rdoContactItem.ReceivedOnBehalfOfName = contactItem.ReceivedOnBehalfOfName;
						if ((contactItem.ReceivedTime != DateTime.MinValue) && (contactItem.ReceivedTime != DateTime.MaxValue)) p_rdoContactItem.ReceivedTime = contactItem.ReceivedTime;
						p_rdoContactItem.RecipientReassignmentProhibited = contactItem.RecipientReassignmentProhibited;
						p_rdoContactItem.ReferredBy = contactItem.ReferredBy;
						// The reminder fields are copied only for contacts with a reminder set.
						if (contactItem.ReminderSet)
						{
							p_rdoContactItem.ReminderOverrideDefault = contactItem.ReminderOverrideDefault;
							p_rdoContactItem.ReminderPlaySound = contactItem.ReminderPlaySound;
							p_rdoContactItem.ReminderSet = contactItem.ReminderSet;
							p_rdoContactItem.ReminderSoundFile = contactItem.ReminderSoundFile;
							if ((contactItem.ReminderTime != DateTime.MaxValue) && (contactItem.ReminderTime != DateTime.MinValue)) p_rdoContactItem.ReminderTime = contactItem.ReminderTime;
						}
						p_rdoContactItem.SelectedMailingAddress = (Redemption.rdoMailingAddress)contactItem.SelectedMailingAddress;
						p_rdoContactItem.SenderEmailAddress = contactItem.SenderEmailAddress;
						p_rdoContactItem.SenderEmailType = contactItem.SenderEmailType;
						p_rdoContactItem.SenderName = contactItem.SenderName;
						p_rdoContactItem.Sensitivity = contactItem.Sensitivity;
						p_rdoContactItem.Sent = contactItem.Sent;
						if ((contactItem.SentOn != DateTime.MaxValue) && (contactItem.SentOn != DateTime.MinValue)) p_rdoContactItem.SentOn = contactItem.SentOn;
						p_rdoContactItem.SentOnBehalfOfEmailAddress = contactItem.SentOnBehalfOfEmailAddress;
						p_rdoContactItem.SentOnBehalfOfEmailType = contactItem.SentOnBehalfOfEmailType;
						p_rdoContactItem.SentOnBehalfOfName = contactItem.SentOnBehalfOfName;
						p_rdoContactItem.Spouse = contactItem.Spouse;
						p_rdoContactItem.Subject = contactItem.Subject;
						p_rdoContactItem.Suffix = contactItem.Suffix;
						p_rdoContactItem.TelexNumber = contactItem.TelexNumber;
						p_rdoContactItem.Title = contactItem.Title;
						p_rdoContactItem.To = contactItem.To;
						p_rdoContactItem.TTYTDDTelephoneNumber = contactItem.TTYTDDTelephoneNumber;
						p_rdoContactItem.UnRead = contactItem.UnRead;
						p_rdoContactItem.User1 = contactItem.User1;
						p_rdoContactItem.User2 = contactItem.User2;
						p_rdoContactItem.User3 = contactItem.User3;
						p_rdoContactItem.User4 = contactItem.User4;
						p_rdoContactItem.UserCertificate = contactItem.UserCertificate;
						p_rdoContactItem.VotingOptions = contactItem.VotingOptions;
						p_rdoContactItem.VotingResponse = contactItem.VotingResponse;
						p_rdoContactItem.WebPage = contactItem.WebPage;
						p_rdoContactItem.YomiCompanyName = contactItem.YomiCompanyName;
						p_rdoContactItem.YomiFirstName = contactItem.YomiFirstName;
						p_rdoContactItem.YomiLastName = contactItem.YomiLastName;
						addAttachment(p_rdoDestFolder, p_rdoContactItem as Redemption.RDOMail, contactItem);
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
						m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
					}
					// Reached even when the property copy stopped part way, since the inner catch
					// does not rethrow.
					if (p_saveItem) p_rdoContactItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				// Only exceptions from Save or from outside the inner try reach here; they set
				// ErrorMsg and return false.
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
				return false;
			}
			finally
			{ contactItem = null; p_rdoContactItem = null; p_messageItem = null; }
			return returnVal;
		}

		/// <summary>
		/// Adds attachments first, then copies most fields only when they carry a value: strings
		/// when non-empty, flags when true, numbers when positive or within a range. Everything the
		/// source leaves blank or false therefore keeps the new item's default. Sent is always set
		/// to true. An error outside the Contacts try aborts the copy and returns false with
		/// ErrorMsg set.
		/// </summary>
		private bool SaveDistListItem(Redemption.RDOFolder p_rdoFolder, Redemption.RDODistListItem p_rdoDistListItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			TORTEZA.SysMessagingItems.DistListItem distListItem = null;
			bool returnVal = false;
			try
			{
				distListItem = p_messageItem as TORTEZA.SysMessagingItems.DistListItem;
				if (null != distListItem)
				{
					addAttachment(p_rdoFolder, p_rdoDistListItem as Redemption.RDOMail, distListItem);
					if (distListItem.AlternateRecipientAllowed)
						p_rdoDistListItem.AlternateRecipientAllowed = distListItem.AlternateRecipientAllowed;
					if (distListItem.AutoForwarded)
						p_rdoDistListItem.AutoForwarded = distListItem.AutoForwarded;
					if (!string.IsNullOrEmpty(distListItem.BCC)) p_rdoDistListItem.BCC = distListItem.BCC;
					if (!string.IsNullOrEmpty(distListItem.BillingInformation)) p_rdoDistListItem.BillingInformation = distListItem.BillingInformation;
					if (!string.IsNullOrEmpty(distListItem.Body)) p_rdoDistListItem.Body = distListItem.Body;
					// BodyFormat is accepted only from 1 to 3, and further down FlagIcon only from
					// 1 to 6 and Sensitivity only from 0 to 3; values outside keep the item's
					// default.
					if ((distListItem.BodyFormat > 0) && (distListItem.BodyFormat < 4))
						p_rdoDistListItem.BodyFormat = distListItem.BodyFormat;
					if (!string.IsNullOrEmpty(distListItem.Categories)) p_rdoDistListItem.Categories = distListItem.Categories;
					if (!string.IsNullOrEmpty(distListItem.CC)) p_rdoDistListItem.CC = distListItem.CC;
					if (distListItem.CheckSum > 0) p_rdoDistListItem.CheckSum = distListItem.CheckSum;
					if (!string.IsNullOrEmpty(distListItem.Companies)) p_rdoDistListItem.Companies = distListItem.Companies;
					if (!string.IsNullOrEmpty(distListItem.ConversationTopic)) p_rdoDistListItem.ConversationTopic = distListItem.ConversationTopic;
					// A date equal to this value is treated as unset for distribution lists, as
					// MinValue and MaxValue are.
					if ((distListItem.DeferredDeliveryTime != DateTime.Parse("1/1/4500 12:00:00 AM", CultureInfo.InvariantCulture)) && (distListItem.DeferredDeliveryTime != DateTime.MinValue) && (distListItem.DeferredDeliveryTime != DateTime.MaxValue))
						p_rdoDistListItem.DeferredDeliveryTime = distListItem.DeferredDeliveryTime;
					if (distListItem.DeleteAfterSubmit)
						p_rdoDistListItem.DeleteAfterSubmit = distListItem.DeleteAfterSubmit;
					if (!string.IsNullOrEmpty(distListItem.DLName)) p_rdoDistListItem.DLName = distListItem.DLName;
					if (distListItem.DownloadPictures)
						p_rdoDistListItem.DownloadPictures = distListItem.DownloadPictures;
					if ((distListItem.ExpiryTime != DateTime.Parse("1/1/4500 12:00:00 AM", CultureInfo.InvariantCulture)) && (distListItem.ExpiryTime != DateTime.MinValue) && (distListItem.ExpiryTime != DateTime.MaxValue))
						p_rdoDistListItem.ExpiryTime = distListItem.ExpiryTime;
					if ((distListItem.FlagDueBy != DateTime.Parse("1/1/4500 12:00:00 AM", CultureInfo.InvariantCulture)) && (distListItem.FlagDueBy != DateTime.MinValue) && (distListItem.FlagDueBy != DateTime.MaxValue))
						p_rdoDistListItem.FlagDueBy = distListItem.FlagDueBy;
					if ((distListItem.FlagIcon > 0) && (distListItem.FlagIcon <= 6))
						p_rdoDistListItem.FlagIcon = distListItem.FlagIcon;
					if (!string.IsNullOrEmpty(distListItem.FlagRequest)) p_rdoDistListItem.FlagRequest = distListItem.FlagRequest;
					if (distListItem.FlagStatus > 0) p_rdoDistListItem.FlagStatus = distListItem.FlagStatus;
					if (distListItem.HidePaperClip)
						p_rdoDistListItem.HidePaperClip = distListItem.HidePaperClip;
					if (!string.IsNullOrEmpty(distListItem.HTMLBody)) p_rdoDistListItem.HTMLBody = distListItem.HTMLBody;
					if ((distListItem.Importance >= 0) && (distListItem.Importance <= 2))
						p_rdoDistListItem.Importance = distListItem.Importance;
					// Each member is added through AddMemberEx with its name, address and type, in
					// collection order; a null Members collection adds none.
					if (null != distListItem.Members)
						foreach (TORTEZA.SysMessagingItems.DistListEntry distListEntry in distListItem.Members)
						{ p_rdoDistListItem.AddMemberEx(distListEntry.Name, distListEntry.EmailID, distListEntry.Type); }
					if (!string.IsNullOrEmpty(distListItem.Mileage)) p_rdoDistListItem.Mileage = distListItem.Mileage;
					if (distListItem.OriginatorDeliveryReportRequested)
						p_rdoDistListItem.OriginatorDeliveryReportRequested = distListItem.OriginatorDeliveryReportRequested;
					if (distListItem.ReadReceiptRequested)
						p_rdoDistListItem.ReadReceiptRequested = distListItem.ReadReceiptRequested;
					if (!string.IsNullOrEmpty(distListItem.ReceivedByName)) p_rdoDistListItem.ReceivedByName = distListItem.ReceivedByName;
					if (!string.IsNullOrEmpty(distListItem.ReceivedOnBehalfOfName)) p_rdoDistListItem.ReceivedOnBehalfOfName = distListItem.ReceivedOnBehalfOfName;
					if ((distListItem.ReceivedTime != DateTime.Parse("1/1/4500 12:00:00 AM", CultureInfo.InvariantCulture)) && (distListItem.ReceivedTime != DateTime.MinValue) && (distListItem.ReceivedTime != DateTime.MaxValue))
						p_rdoDistListItem.ReceivedTime = distListItem.ReceivedTime;
					if (!string.IsNullOrEmpty(distListItem.RTFBody)) p_rdoDistListItem.RTFBody = distListItem.RTFBody;
					if (!string.IsNullOrEmpty(distListItem.SenderEmailAddress)) p_rdoDistListItem.SenderEmailAddress = distListItem.SenderEmailAddress;
					if (!string.IsNullOrEmpty(distListItem.SenderEmailType)) p_rdoDistListItem.SenderEmailType = distListItem.SenderEmailType;
					if (!string.IsNullOrEmpty(distListItem.SenderName)) p_rdoDistListItem.SenderName = distListItem.SenderName;
					if ((distListItem.Sensitivity >= 0) && (distListItem.Sensitivity < 4)) p_rdoDistListItem.Sensitivity = distListItem.Sensitivity;
					// Marked sent regardless of the source item.
					p_rdoDistListItem.Sent = true;
					if ((distListItem.SentOn != DateTime.Parse("1/1/4500 12:00:00 AM", CultureInfo.InvariantCulture)) && (distListItem.SentOn != DateTime.MinValue) && (distListItem.SentOn != DateTime.MaxValue))
						p_rdoDistListItem.SentOn = distListItem.SentOn;
					if (!string.IsNullOrEmpty(distListItem.SentOnBehalfOfEmailAddress)) p_rdoDistListItem.SentOnBehalfOfEmailAddress = distListItem.SentOnBehalfOfEmailAddress;
					if (!string.IsNullOrEmpty(distListItem.SentOnBehalfOfEmailType)) p_rdoDistListItem.SentOnBehalfOfEmailType = distListItem.SentOnBehalfOfEmailType;
					if (!string.IsNullOrEmpty(distListItem.SentOnBehalfOfName)) p_rdoDistListItem.SentOnBehalfOfName = distListItem.SentOnBehalfOfName;
					if (!string.IsNullOrEmpty(distListItem.Subject)) p_rdoDistListItem.Subject = distListItem.Subject;
					if (!string.IsNullOrEmpty(distListItem.To)) p_rdoDistListItem.To = distListItem.To;
					{ p_rdoDistListItem.set_Fields(0x0E070003, (long)distListItem.Flags); }
					// Unlike the Flags field written just above, the Contacts named property is
					// written in its own try, so a failure there is logged and the item is still
					// saved.
					try
					{
						if (!string.IsNullOrEmpty(distListItem.Contacts)) p_rdoDistListItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062008-0000-0000-C000-000000000046}/853A101F", distListItem.Contacts);
					}
					catch (Exception setFieldEx)
					{
						m_objLogFile.LogError("RedemptionMethods", "SaveDistListItem", setFieldEx.Message);
						m_objLogFile.LogError("RedemptionMethods", "SaveDistListItem", setFieldEx.StackTrace);
					}
					if (p_saveItem) p_rdoDistListItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", "SaveDistListItem", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "SaveDistListItem", e.StackTrace);
			}
			return returnVal;
		}

		/// <summary>
		/// To save Journal element
		/// </summary>
		/// <param name="p_rdoJournalItem">RedemptionJournal item object</param>
		/// <param name="p_messageItem">Journal item object(Journal item)</param>
		/// <returns>true/false</returns>
		private bool SaveJournalItem(Redemption.RDOFolder p_rdoFolder, Redemption.RDOJournalItem p_rdoJournalItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies a JournalItem onto a new RDO journal item, adds attachments last and saves
			// when p_saveItem is set. Any property error other than those for Categories and Type
			// aborts the copy, sets ErrorMsg and returns false.
			TORTEZA.SysMessagingItems.JournalItem journalItem = null;
			bool returnVal = false;
			try
			{
				journalItem = p_messageItem as TORTEZA.SysMessagingItems.JournalItem;
				if (null != journalItem)
				{
					p_rdoJournalItem.AlternateRecipientAllowed = journalItem.AlternateRecipientAllowed;
					p_rdoJournalItem.AutoForwarded = journalItem.AutoForwarded;
					p_rdoJournalItem.BCC = journalItem.BCC;
					p_rdoJournalItem.BillingInformation = journalItem.BillingInformation;
					// Only non-empty bodies are copied; plain, HTML and RTF forms may all be set,
					// in that order.
					if (!string.IsNullOrEmpty(journalItem.Body)) p_rdoJournalItem.Body = journalItem.Body;
					try
					{
						p_rdoJournalItem.Categories = journalItem.Categories;
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.Message);
						m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.StackTrace);
					}
					p_rdoJournalItem.CC = journalItem.CC;
					p_rdoJournalItem.Companies = journalItem.Companies;
					p_rdoJournalItem.ConversationTopic = journalItem.ConversationTopic;
					if ((journalItem.DeferredDeliveryTime != DateTime.MinValue) && (journalItem.DeferredDeliveryTime != DateTime.MaxValue)) p_rdoJournalItem.DeferredDeliveryTime = journalItem.DeferredDeliveryTime;
					p_rdoJournalItem.DeleteAfterSubmit = journalItem.DeleteAfterSubmit;
					p_rdoJournalItem.DocPosted = journalItem.DocPosted;
					p_rdoJournalItem.DocPrinted = journalItem.DocPrinted;
					p_rdoJournalItem.DocRouted = journalItem.DocRouted;
					p_rdoJournalItem.DocSaved = journalItem.DocSaved;
					p_rdoJournalItem.DownloadPictures = journalItem.DownloadPictures;
					if ((journalItem.End != DateTime.MinValue) && (journalItem.End != DateTime.MaxValue)) p_rdoJournalItem.End = journalItem.End;
					if ((journalItem.ExpiryTime != DateTime.MinValue) && (journalItem.ExpiryTime != DateTime.MaxValue)) p_rdoJournalItem.ExpiryTime = journalItem.ExpiryTime;
					if ((journalItem.FlagDueBy != DateTime.MinValue) && (journalItem.FlagDueBy != DateTime.MaxValue)) p_rdoJournalItem.FlagDueBy = journalItem.FlagDueBy;
					p_rdoJournalItem.FlagIcon = journalItem.FlagIcon;
					p_rdoJournalItem.FlagRequest = journalItem.FlagRequest;
					p_rdoJournalItem.FlagStatus = journalItem.FlagStatus;
					p_rdoJournalItem.HidePaperClip = journalItem.HidePaperClip;
					if (!string.IsNullOrEmpty(journalItem.HTMLBody)) p_rdoJournalItem.HTMLBody = journalItem.HTMLBody;
					if ((journalItem.Importance >= 0) && (journalItem.Importance <= 2)) p_rdoJournalItem.Importance = journalItem.Importance;
					p_rdoJournalItem.MessageClass = "IPM.Activity";
					p_rdoJournalItem.Mileage = journalItem.Mileage;
					p_rdoJournalItem.OriginatorDeliveryReportRequested = journalItem.OriginatorDeliveryReportRequested;
					p_rdoJournalItem.ReadReceiptRequested = journalItem.ReadReceiptRequested;
					p_rdoJournalItem.ReceivedByName = journalItem.ReceivedByName;
					p_rdoJournalItem.ReceivedOnBehalfOfName = journalItem.ReceivedOnBehalfOfName;
					if ((journalItem.ReceivedTime != DateTime.MinValue) && (journalItem.ReceivedTime != DateTime.MaxValue)) p_rdoJournalItem.ReceivedTime = journalItem.ReceivedTime;
					p_rdoJournalItem.RecipientReassignmentProhibited = journalItem.RecipientReassignmentProhibited;
					if (!string.IsNullOrEmpty(journalItem.RTFBody)) p_rdoJournalItem.RTFBody = journalItem.RTFBody;
					p_rdoJournalItem.SenderEmailAddress = journalItem.SenderEmailAddress;
					p_rdoJournalItem.SenderEmailType = journalItem.SenderEmailType;
					p_rdoJournalItem.SenderName = journalItem.SenderName;
					p_rdoJournalItem.Sensitivity = journalItem.Sensitivity;
					if ((journalItem.SentOn != DateTime.MinValue) && (journalItem.SentOn != DateTime.MaxValue)) p_rdoJournalItem.SentOn = journalItem.SentOn;
					p_rdoJournalItem.SentOnBehalfOfEmailAddress = journalItem.SentOnBehalfOfEmailAddress;
					p_rdoJournalItem.SentOnBehalfOfEmailType = journalItem.SentOnBehalfOfEmailType;
					p_rdoJournalItem.SentOnBehalfOfName = journalItem.SentOnBehalfOfName;
					if ((journalItem.Start != DateTime.MinValue) && (journalItem.Start != DateTime.MaxValue)) p_rdoJournalItem.Start = journalItem.Start;
					p_rdoJournalItem.Subject = journalItem.Subject;
					p_rdoJournalItem.To = journalItem.To;
					try
					{
						// Type falls back to the source EntryID when Type is null; an error
						// setting it is logged and the copy goes on.
						if (null != journalItem.Type) p_rdoJournalItem.Type = journalItem.Type;
						else if (null != journalItem.EntryID) p_rdoJournalItem.Type = journalItem.EntryID;
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.Message);
						m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.StackTrace);
					}
					p_rdoJournalItem.UnRead = journalItem.UnRead;
					// Negative durations are not copied, leaving the item's default.
					if (journalItem.Duration >= 0) p_rdoJournalItem.Duration = journalItem.Duration;
					addAttachment(p_rdoFolder, p_rdoJournalItem as Redemption.RDOMail, journalItem);
					if (p_saveItem) p_rdoJournalItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "SaveJournalItem", e.StackTrace);
			}
			return returnVal;
		}

		/// <summary>
		/// To save note element
		/// </summary>
		/// <param name="p_rdoNoteItem">RedemptionNote item object</param>
		/// <param name="p_messageItem">Note item object(NoteItem)</param>
		/// <returns>true/false</returns>
		private bool SaveNoteItem(Redemption.RDOFolder p_rdoFolder, Redemption.RDONoteItem p_rdoNoteItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies a NoteItem, including its colour and its Left, Top and Height, onto a new RDO
			// note, adds attachments and saves when asked. Sent is forced to true. The finally
			// block only clears local references and does not affect the caller's objects.
			string methodName = "SaveNoteItem";
			TORTEZA.SysMessagingItems.NoteItem noteItem = null;
			bool returnVal = false;
			try
			{
				noteItem = p_messageItem as TORTEZA.SysMessagingItems.NoteItem;
				if (null != noteItem)
				{
					p_rdoNoteItem.AlternateRecipientAllowed = noteItem.AlternateRecipientAllowed;
					p_rdoNoteItem.AutoForwarded = noteItem.AutoForwarded;
					if (!string.IsNullOrEmpty(noteItem.Body)) p_rdoNoteItem.Body = noteItem.Body;
					if (!string.IsNullOrEmpty(noteItem.HTMLBody)) p_rdoNoteItem.HTMLBody = noteItem.HTMLBody;
					if (!string.IsNullOrEmpty(noteItem.RTFBody)) p_rdoNoteItem.RTFBody = noteItem.RTFBody;
					try
					{
						p_rdoNoteItem.Categories = noteItem.Categories;
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
						m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
					}
					p_rdoNoteItem.CC = noteItem.CC;
					// Color is cast by number into rdoNoteColor, so the source numbering must
					// match it.
					p_rdoNoteItem.Color = (Redemption.rdoNoteColor)noteItem.Color;
					p_rdoNoteItem.Companies = noteItem.Companies;
					p_rdoNoteItem.ConversationIndex = noteItem.ConversationIndex;
					p_rdoNoteItem.ConversationTopic = noteItem.ConversationTopic;
					if ((noteItem.DeferredDeliveryTime != DateTime.MinValue) && (noteItem.DeferredDeliveryTime != DateTime.MaxValue)) p_rdoNoteItem.DeferredDeliveryTime = noteItem.DeferredDeliveryTime;
					p_rdoNoteItem.DownloadPictures = noteItem.DownloadPictures;
					if ((noteItem.ExpiryTime != DateTime.MaxValue) && (noteItem.ExpiryTime != DateTime.MinValue)) p_rdoNoteItem.ExpiryTime = noteItem.ExpiryTime;
					if ((noteItem.FlagDueBy != DateTime.MinValue) && (noteItem.FlagDueBy != DateTime.MaxValue)) p_rdoNoteItem.FlagDueBy = noteItem.FlagDueBy;
					p_rdoNoteItem.FlagIcon = noteItem.FlagIcon;
					p_rdoNoteItem.FlagRequest = noteItem.FlagRequest;
					p_rdoNoteItem.FlagStatus = noteItem.FlagStatus;
					p_rdoNoteItem.Height = noteItem.Height;
					p_rdoNoteItem.HidePaperClip = noteItem.HidePaperClip;
					if ((noteItem.Importance >= 0) && (noteItem.Importance <= 2)) p_rdoNoteItem.Importance = noteItem.Importance;
					p_rdoNoteItem.Left = noteItem.Left;
					p_rdoNoteItem.Mileage = noteItem.Mileage;
					p_rdoNoteItem.NoAging = noteItem.NoAging;
					p_rdoNoteItem.OriginatorDeliveryReportRequested = noteItem.OriginatorDeliveryReportRequested;
					p_rdoNoteItem.ReadReceiptRequested = noteItem.ReadReceiptRequested;
					p_rdoNoteItem.ReceivedByName = noteItem.ReceivedByName;
					p_rdoNoteItem.ReceivedOnBehalfOfName = noteItem.ReceivedOnBehalfOfName;
					if ((noteItem.ReceivedTime != DateTime.MaxValue) && (noteItem.ReceivedTime != DateTime.MinValue)) p_rdoNoteItem.ReceivedTime = noteItem.ReceivedTime;
					p_rdoNoteItem.SenderEmailAddress = noteItem.SenderEmailAddress;
					p_rdoNoteItem.SenderEmailType = noteItem.SenderEmailType;
					p_rdoNoteItem.SenderName = noteItem.SenderName;
					p_rdoNoteItem.Sensitivity = noteItem.Sensitivity;
					p_rdoNoteItem.Sent = true;
					if ((noteItem.SentOn != DateTime.MaxValue) && (noteItem.SentOn != DateTime.MinValue)) p_rdoNoteItem.SentOn = noteItem.SentOn;
					p_rdoNoteItem.SentOnBehalfOfEmailAddress = noteItem.SentOnBehalfOfEmailAddress;
					p_rdoNoteItem.SentOnBehalfOfEmailType = noteItem.SentOnBehalfOfEmailType;
					p_rdoNoteItem.SentOnBehalfOfName = noteItem.SentOnBehalfOfName;
					p_rdoNoteItem.Top = noteItem.Top;
					p_rdoNoteItem.MessageClass = "IPM.StickyNote";
					p_rdoNoteItem.To = noteItem.To;
					p_rdoNoteItem.UnRead = noteItem.UnRead;
					p_rdoNoteItem.Subject = noteItem.Subject;
					addAttachment(p_rdoFolder, p_rdoNoteItem as Redemption.RDOMail, noteItem);
					if (p_saveItem) p_rdoNoteItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
			}
			finally
			{ noteItem = null; p_rdoNoteItem = null; }
			return returnVal;
		}

		/// <summary>
		/// To save appointment element
		/// </summary>
		/// <param name="p_rdoAppointmentItem">RedemptionAppointment item object</param>
		/// <param name="p_messageItem">Appointment item object(AppointmentItem)</param>
		/// <returns>true/false</returns>
		private bool SaveAppointmentItem(Redemption.RDOFolder p_rdoDestFolder, Redemption.RDOAppointmentItem p_rdoAppointmentItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies an AppointmentItem onto a new RDO appointment, adds attachments, applies
			// recurrence through SetRecurrence when IsRecurring is set, and saves. It saves twice,
			// because MeetingStatus is assigned only after the first Save and written by the
			// second. SetRecurrence may call this method again for further monthly instances, so
			// one source item can produce several appointments.
			string methodName = "SaveAppointmnetItem";
			TORTEZA.SysMessagingItems.AppointmentItem appointmentItem;
			bool returnVal = false;
			try
			{
				appointmentItem = p_messageItem as TORTEZA.SysMessagingItems.AppointmentItem;
				if (null != appointmentItem)
				{
					if (null != p_rdoAppointmentItem)
					{
						p_rdoAppointmentItem.MessageClass = "IPM.Appointment";
						p_rdoAppointmentItem.BCC = appointmentItem.BCC;
						// Bodies are copied when non-null, so an empty string is written too,
						// unlike the mail and task methods, which require non-empty text.
						if (null != appointmentItem.Body)
						p_rdoAppointmentItem.Body = appointmentItem.Body;
						if (null != appointmentItem.HTMLBody)
						p_rdoAppointmentItem.HTMLBody = appointmentItem.HTMLBody;
						if (null != appointmentItem.RTFBody)
						p_rdoAppointmentItem.RTFBody = appointmentItem.RTFBody;
						try
						{
							p_rdoAppointmentItem.Categories = appointmentItem.Categories;
						}
						catch (Exception e)
						{
							m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
							m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
						}
						p_rdoAppointmentItem.CC = appointmentItem.CC;
						p_rdoAppointmentItem.Companies = appointmentItem.Companies;
						if ((appointmentItem.DeferredDeliveryTime != DateTime.MaxValue) && (appointmentItem.DeferredDeliveryTime != DateTime.MinValue)) p_rdoAppointmentItem.DeferredDeliveryTime = appointmentItem.DeferredDeliveryTime;
						if ((appointmentItem.EndInEndTimeZone != DateTime.MinValue) && (appointmentItem.EndInEndTimeZone != DateTime.MaxValue)) p_rdoAppointmentItem.EndInEndTimeZone = appointmentItem.EndInEndTimeZone;
						if ((appointmentItem.EndUTC != DateTime.MinValue) && (appointmentItem.EndUTC != DateTime.MaxValue)) p_rdoAppointmentItem.EndUTC = appointmentItem.EndUTC;
						if ((appointmentItem.FlagDueBy != DateTime.MinValue) && (appointmentItem.FlagDueBy != DateTime.MaxValue)) p_rdoAppointmentItem.FlagDueBy = appointmentItem.FlagDueBy;
						if ((appointmentItem.Importance >= 0) && (appointmentItem.Importance <= 2)) p_rdoAppointmentItem.Importance = appointmentItem.Importance;
						p_rdoAppointmentItem.Location = appointmentItem.Location;
						p_rdoAppointmentItem.MeetingWorkspaceURL = appointmentItem.MeetingWorkspaceURL;
						p_rdoAppointmentItem.Mileage = appointmentItem.Mileage;
						p_rdoAppointmentItem.OptionalAttendees = appointmentItem.OptionalAttendees;
						p_rdoAppointmentItem.ReceivedByName = appointmentItem.ReceivedByName;
						p_rdoAppointmentItem.ReceivedOnBehalfOfName = appointmentItem.ReceivedOnBehalfOfName;
						if ((appointmentItem.ReceivedTime != DateTime.MinValue) && (appointmentItem.ReceivedTime != DateTime.MaxValue)) p_rdoAppointmentItem.ReceivedTime = appointmentItem.ReceivedTime; try
						{
							// Reminder fields are copied only for a source with a reminder set,
							// inside their own try, so a failure there is logged and the copy
							// continues with ReplyTime.
							if (appointmentItem.ReminderSet)
							{
								p_rdoAppointmentItem.ReminderMinutesBeforeStart = appointmentItem.ReminderMinutesBeforeStart;
								p_rdoAppointmentItem.ReminderSet = appointmentItem.ReminderSet;
								p_rdoAppointmentItem.ReminderSoundFile = appointmentItem.ReminderSoundFile;
								if ((appointmentItem.ReminderTime != DateTime.MinValue) && (appointmentItem.ReminderTime != DateTime.MaxValue)) p_rdoAppointmentItem.ReminderTime = appointmentItem.ReminderTime;
							}
						}
						catch (Exception e)
						{
							m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
							m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
						}
						if ((appointmentItem.ReplyTime != DateTime.MinValue) && (appointmentItem.ReplyTime != DateTime.MaxValue)) p_rdoAppointmentItem.ReplyTime = appointmentItem.ReplyTime;
						p_rdoAppointmentItem.RequiredAttendees = appointmentItem.RequiredAttendees;
						p_rdoAppointmentItem.Resources = appointmentItem.Resources;
						p_rdoAppointmentItem.ResponseRequested = appointmentItem.ResponseRequested;
						p_rdoAppointmentItem.SendAsICal = appointmentItem.SendAsICal;
						p_rdoAppointmentItem.SenderEmailAddress = appointmentItem.SenderEmailAddress;
						p_rdoAppointmentItem.SenderEmailType = appointmentItem.SenderEmailType;
						p_rdoAppointmentItem.SenderName = appointmentItem.SenderName;
						p_rdoAppointmentItem.Sensitivity = appointmentItem.Sensitivity;
						if ((appointmentItem.SentOn != DateTime.MinValue) && (appointmentItem.SentOn != DateTime.MaxValue)) p_rdoAppointmentItem.SentOn = appointmentItem.SentOn;
						// The time-zone and UTC start values, and the UTC end above, are written
						// before the local Start and End, so the local values are assigned last.
						if ((appointmentItem.StartInStartTimeZone != DateTime.MinValue) && (appointmentItem.StartInStartTimeZone != DateTime.MaxValue)) p_rdoAppointmentItem.StartInStartTimeZone = appointmentItem.StartInStartTimeZone;
						if ((appointmentItem.StartUTC != DateTime.MinValue) && (appointmentItem.StartUTC != DateTime.MaxValue)) p_rdoAppointmentItem.StartUTC = appointmentItem.StartUTC;
						if ((appointmentItem.Start != DateTime.MinValue) && (appointmentItem.Start != DateTime.MaxValue)) p_rdoAppointmentItem.Start = appointmentItem.Start;
						if ((appointmentItem.End != DateTime.MinValue) && (appointmentItem.End != DateTime.MaxValue)) p_rdoAppointmentItem.End = appointmentItem.End;
						p_rdoAppointmentItem.Duration = p_rdoAppointmentItem.Duration;
						p_rdoAppointmentItem.AllDayEvent = appointmentItem.AllDayEvent;
						p_rdoAppointmentItem.Subject = appointmentItem.Subject;
						p_rdoAppointmentItem.To = appointmentItem.To;
						p_rdoAppointmentItem.UnRead = appointmentItem.UnRead;
						p_rdoAppointmentItem.BusyStatus = (Redemption.rdoBusyStatus)appointmentItem.BusyStatus;
					}
					addAttachment(p_rdoDestFolder, p_rdoAppointmentItem as Redemption.RDOMail, appointmentItem);
					// Recurrence is applied before the first Save. For monthly nth patterns with
					// several day pairs, SetRecurrence saves this item early and creates further
					// items.
					if (appointmentItem.IsRecurring)
					{
						SetRecurrence(p_rdoDestFolder, p_rdoAppointmentItem, appointmentItem, ref p_itemInfo, p_saveItem);
					}
					p_rdoAppointmentItem.Save();
					returnVal = true;
					p_rdoAppointmentItem.MeetingStatus = (Redemption.rdoMeetingStatus)appointmentItem.MeetingStatus;
					p_rdoAppointmentItem.Save();
				}

			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
			}

			return returnVal;
		}

		/// <summary>
		/// To save task element
		/// </summary>
		/// <param name="p_rdoTaskItem">RedemptionTask item object</param>
		/// <param name="p_messageItem">Task item object(Task item)</param>
		/// <returns>true/false</returns>
		private bool SaveTaskItem(Redemption.RDOFolder p_rdoFolder, Redemption.RDOTaskItem p_rdoTaskItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies a TaskItem onto a new RDO task and saves when asked. The body choice is
			// ordered: a non-empty plain Body wins and sets BodyFormat 1, while HTML, with
			// BodyFormat 2, and RTF are used only when no plain body was written. The recurrence
			// data is written as a named property only for recurring tasks with a non-empty
			// RecurrenceState.
			string methodName = "SaveTaskItem";
			TORTEZA.SysMessagingItems.TaskItem taskItem = null;
			bool returnVal = false;
			// Records that the plain body was written, so the HTML and RTF branches further down
			// are skipped.
			bool bodyadded = false;
			try
			{
				taskItem = p_messageItem as TORTEZA.SysMessagingItems.TaskItem;
				if (null != taskItem)
				{
					p_rdoTaskItem.ActualWork = taskItem.ActualWork;
					p_rdoTaskItem.BCC = taskItem.BCC;
					p_rdoTaskItem.BillingInformation = taskItem.BillingInformation;

					if (!string.IsNullOrEmpty(taskItem.Body))
					{
						p_rdoTaskItem.Body = taskItem.Body;
						p_rdoTaskItem.BodyFormat = 1;
						bodyadded = true;
					}

					try
					{
						p_rdoTaskItem.Categories = taskItem.Categories;
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
						m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
					}

					p_rdoTaskItem.CC = taskItem.CC;
					p_rdoTaskItem.Companies = taskItem.Companies;
					p_rdoTaskItem.Complete = taskItem.Complete;
					if ((taskItem.DateCompleted != DateTime.MinValue) && (taskItem.DateCompleted != DateTime.MaxValue))
						p_rdoTaskItem.DateCompleted = taskItem.DateCompleted;
					if ((taskItem.DeferredDeliveryTime != DateTime.MinValue) && (taskItem.DeferredDeliveryTime != DateTime.MaxValue))
						p_rdoTaskItem.DeferredDeliveryTime = taskItem.DeferredDeliveryTime;
					p_rdoTaskItem.DelegationState = (Redemption.rdoTaskDelegationState)taskItem.DelegationState;
					p_rdoTaskItem.DeleteAfterSubmit = taskItem.DeleteAfterSubmit;
					if ((taskItem.ExpiryTime != DateTime.MinValue) && (taskItem.ExpiryTime != DateTime.MaxValue))
						p_rdoTaskItem.ExpiryTime = taskItem.ExpiryTime;
					if ((taskItem.FlagDueBy != DateTime.MinValue) && (taskItem.FlagDueBy != DateTime.MaxValue))
						p_rdoTaskItem.FlagDueBy = taskItem.FlagDueBy;
					p_rdoTaskItem.FlagIcon = taskItem.FlagIcon;
					p_rdoTaskItem.FlagRequest = taskItem.FlagRequest;
					p_rdoTaskItem.FlagStatus = taskItem.FlagStatus;
					p_rdoTaskItem.HidePaperClip = taskItem.HidePaperClip;
					if (!string.IsNullOrEmpty(taskItem.HTMLBody) && !bodyadded)
					{
						p_rdoTaskItem.HTMLBody = taskItem.HTMLBody;
						p_rdoTaskItem.BodyFormat = 2;
					}
					if ((taskItem.Importance >= 0) && (taskItem.Importance <= 2))
						p_rdoTaskItem.Importance = taskItem.Importance;
					p_rdoTaskItem.MessageClass = "IPM.Task";
					p_rdoTaskItem.Mileage = taskItem.Mileage;
					p_rdoTaskItem.Ordinal = taskItem.Ordinal;
					p_rdoTaskItem.OriginatorDeliveryReportRequested = taskItem.OriginatorDeliveryReportRequested;
					p_rdoTaskItem.Owner = taskItem.Owner;
					p_rdoTaskItem.PercentComplete = taskItem.PercentComplete;
					p_rdoTaskItem.ReadReceiptRequested = taskItem.ReadReceiptRequested;
					p_rdoTaskItem.ReceivedByName = taskItem.ReceivedByName;
					p_rdoTaskItem.ReceivedOnBehalfOfName = taskItem.ReceivedOnBehalfOfName;
					if ((taskItem.ReceivedTime != DateTime.MinValue) && (taskItem.ReceivedTime != DateTime.MaxValue))
						p_rdoTaskItem.ReceivedTime = taskItem.ReceivedTime;
					// ReminderSet and ReminderTime are copied only for tasks with a reminder;
					// other tasks keep the new item's defaults.
					if (taskItem.ReminderSet)
					{
						p_rdoTaskItem.ReminderSet = taskItem.ReminderSet;
						if ((taskItem.ReminderTime != DateTime.MinValue) && (taskItem.ReminderTime != DateTime.MaxValue))
							p_rdoTaskItem.ReminderTime = taskItem.ReminderTime;
					}
					if (!string.IsNullOrEmpty(taskItem.RTFBody) && !bodyadded)
					{
						p_rdoTaskItem.RTFBody = taskItem.RTFBody;
					}
					p_rdoTaskItem.Sensitivity = taskItem.Sensitivity;
					if ((taskItem.SentOn != DateTime.MinValue) && (taskItem.SentOn != DateTime.MaxValue))
						p_rdoTaskItem.SentOn = taskItem.SentOn;
					if ((taskItem.StartDate != DateTime.MinValue) && (taskItem.StartDate != DateTime.MaxValue))
						p_rdoTaskItem.StartDate = taskItem.StartDate;
					if ((taskItem.DueDate != DateTime.MinValue) && (taskItem.DueDate != DateTime.MaxValue))
						p_rdoTaskItem.DueDate = taskItem.DueDate;
					p_rdoTaskItem.Status = taskItem.Status;
					p_rdoTaskItem.TeamTask = taskItem.TeamTask;
					p_rdoTaskItem.TotalWork = taskItem.TotalWork;
					p_rdoTaskItem.Subject = taskItem.Subject;
					p_rdoTaskItem.To = taskItem.To;
					p_rdoTaskItem.UnRead = taskItem.UnRead;
					// Attachments are added before the recurrence field and before Save.
					addAttachment(p_rdoFolder, p_rdoTaskItem as Redemption.RDOMail, taskItem);
					if (taskItem.IsRecurring)
					{
						if (null != taskItem)
						{
							if (null != taskItem.RecurrenceState)
							{
								// An error writing the recurrence field is logged and does not
								// stop the Save below.
								try
								{
									if (!string.IsNullOrEmpty(taskItem.RecurrenceState)) p_rdoTaskItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81160102", taskItem.RecurrenceState);
								}
								catch (Exception setFieldEx)
								{
									m_objLogFile.LogError("RedemptionMethods", methodName, setFieldEx.Message);
									m_objLogFile.LogError("RedemptionMethods", methodName, setFieldEx.StackTrace);
								}
							}
						}
					}
					if (p_saveItem) p_rdoTaskItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
			}
			return returnVal;
		}




		/// <summary>
		/// set recurrence
		/// </summary>
		/// <param name="f_rdoAppointmentItem">RedemptionAppointment item object</param>
		/// <param name="f_sysAppointmentItem">Appointment item object(AppointmentItem)</param>
		/// <returns>true/false</returns>
		private bool SetRecurrence(Redemption.RDOFolder p_rdoDestFolder, Redemption.RDOAppointmentItem f_rdoAppointmentItem, TORTEZA.SysMessagingItems.AppointmentItem f_sysAppointmentItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Applies the source's recurrence to an appointment in one of two ways. When
			// RecurrenceState is non-null and RecurrenceType is positive, both are written
			// directly as named properties. Otherwise an RDO recurrence pattern is built from
			// RecurrenceObject by daily, weekly, monthly or yearly rules. Returns true unless an
			// exception reaches the outer catch, whatever the monthly branch's nested save
			// returned.
			bool returnVal = false;
			try
			{
				// The raw path needs both values; a RecurrenceType of zero with a state string
				// still goes to the pattern path.
				if (null != f_sysAppointmentItem && null != f_sysAppointmentItem.RecurrenceState && f_sysAppointmentItem.RecurrenceType > 0)
				{
					try
					{
						if (f_sysAppointmentItem.RecurrenceType > 0) f_rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82310003", f_sysAppointmentItem.RecurrenceType);
					}
					catch (Exception setFieldEx)
					{
						m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.Message);
						m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.StackTrace);
					}
					try
					{
						// RecurrenceState is written only when non-empty, and each of the two
						// fields has its own try, so one failure does not block the other.
						if (!string.IsNullOrEmpty(f_sysAppointmentItem.RecurrenceState)) f_rdoAppointmentItem.set_Fields("http://schemas.microsoft.com/mapi/id/{00062002-0000-0000-C000-000000000046}/82160102", f_sysAppointmentItem.RecurrenceState);
					}
					catch (Exception setFieldEx)
					{
						m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.Message);
						m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.StackTrace);
					}
				}
				else
				{
					// The pattern is fetched before any value is set, and every branch below edits
					// this one pattern object.
					Redemption.RDORecurrencePattern rdoRecurrencePattern = f_rdoAppointmentItem.GetRecurrencePattern();
					TORTEZA.SysMessagingItems.Recurrence recurrencePattern = f_sysAppointmentItem.RecurrenceObject;
					string[] weekDayNumbers;
					string instanceDayPair;
					int dayinstancecount;
					string[] splitweekday;
					string week_day;
					string[] instanceDayPairs;
					Redemption.RDOAppointmentItem newRecurrence;
					// A RecurrencePattern value with no matching case leaves the pattern as
					// GetRecurrencePattern returned it.
					switch (f_sysAppointmentItem.RecurrenceObject.RecurrencePattern)
					{
						case TORTEZA.SysMessagingItems.RecType.Daily:
							try
							{
								if (null != recurrencePattern.DailyRecurrence)
								{
									rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursDaily;
									// Interval is copied only when positive and Occurrences only
									// from 1 to 999; other values keep the pattern's defaults.
									if (recurrencePattern.DailyRecurrence.Interval > 0) rdoRecurrencePattern.Interval = recurrencePattern.DailyRecurrence.Interval;
									if ((recurrencePattern.DailyRecurrence.Occurrence > 0) && (recurrencePattern.DailyRecurrence.Occurrence < 1000))
										rdoRecurrencePattern.Occurrences = recurrencePattern.DailyRecurrence.Occurrence;
									if ((recurrencePattern.RecurrenceStartDate != DateTime.MinValue) && (recurrencePattern.RecurrenceStartDate != DateTime.MaxValue))
										rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
									// Unless NoEndDate is set, a valid end date is copied. An end
									// equal to the start is moved one millisecond later, e.g. a
									// start and end both at midnight of the same day give an end
									// of 00:00:00.001.
									if (!recurrencePattern.DailyRecurrence.NoEndDate)
									{
										if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
										{
											if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
											{
												if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
													rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
												else
													rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
											}
										}
									}
									else
									{
										rdoRecurrencePattern.NoEndDate = true;
									}
									if (recurrencePattern.DailyRecurrence.EveryWeekDay)
									{
										// 0x003E is 62, the bits 2, 4, 8, 16 and 32, the same mask
										// the yearly branch assigns for MON_TO_FRI.
										rdoRecurrencePattern.DayOfWeekMask = 0x003E;
									}
								}
							}
							catch (Exception setFieldEx)
							{
								m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.Message);
								m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", setFieldEx.StackTrace);
							}
							break;
						case TORTEZA.SysMessagingItems.RecType.Weekly:
							if (null != f_sysAppointmentItem.RecurrenceObject.WeeklyRecurrence)
							{
								rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursWeekly;
								rdoRecurrencePattern.Interval = recurrencePattern.WeeklyRecurrence.Interval;
								if ((recurrencePattern.WeeklyRecurrence.Occurrence > 0) && (recurrencePattern.WeeklyRecurrence.Occurrence < 1000))
									rdoRecurrencePattern.Occurrences = recurrencePattern.WeeklyRecurrence.Occurrence;
								if ((recurrencePattern.RecurrenceStartDate != DateTime.MinValue) && (recurrencePattern.RecurrenceStartDate != DateTime.MaxValue))
									rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;
								if (!recurrencePattern.WeeklyRecurrence.NoEndDate)
								{
									if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
									{
										if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
											rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
										else
											rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
									}
								}
								else
								{
									rdoRecurrencePattern.NoEndDate = true;
								}
								// WeekDays is a semicolon list of day numbers from 0 to 6 turned
								// into mask bits by the switch below, 0 giving 1 and 6 giving 64;
								// e.g. 1;3;5 sets 2, 8 and 32, a mask of 42. Unknown or empty
								// tokens are ignored, and the bits are OR-ed onto the pattern's
								// existing mask rather than onto zero.
								weekDayNumbers = recurrencePattern.WeeklyRecurrence.WeekDays.Split(';');
								foreach (string day in weekDayNumbers)
								{
									switch (day)
									{
										case "1":
											rdoRecurrencePattern.DayOfWeekMask |= 2;
											break;
										case "2":
											rdoRecurrencePattern.DayOfWeekMask |= 4;
											break;
										case "3":
											rdoRecurrencePattern.DayOfWeekMask |= 8;
											break;
										case "4":
											rdoRecurrencePattern.DayOfWeekMask |= 16;
											break;
										case "5":
											rdoRecurrencePattern.DayOfWeekMask |= 32;
											break;
										case "6":
											rdoRecurrencePattern.DayOfWeekMask |= 64;
											break;
										case "0":
											rdoRecurrencePattern.DayOfWeekMask |= 1;
											break;
									}
								}
							}
							break;
						case TORTEZA.SysMessagingItems.RecType.Monthly:
							if (null != f_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence)
							{
								// Subtype Day means a fixed day of the month; any other subtype is
								// handled as an nth-weekday pattern in the else branch.
								if (recurrencePattern.MonthlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.Day)
								{
									rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursMonthly;
									rdoRecurrencePattern.DayOfMonth = recurrencePattern.MonthlyRecurrence.DayOfMonth;
									rdoRecurrencePattern.Interval = recurrencePattern.MonthlyRecurrence.Interval;
									rdoRecurrencePattern.Occurrences = recurrencePattern.MonthlyRecurrence.Occurrence;
									if ((recurrencePattern.RecurrenceStartDate != DateTime.MinValue) && (recurrencePattern.RecurrenceStartDate != DateTime.MaxValue))
										rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;

									if (!recurrencePattern.MonthlyRecurrence.NoEndDate)
									{
										if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
										{
											if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
												rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
											else
												rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
										}
									}
									else
									{
										rdoRecurrencePattern.NoEndDate = true;
									}
								}
								else
								{
									if (null != f_sysAppointmentItem.RecurrenceObject.MonthlyRecurrence)
									{
										try
										{
											// Week_Day holds semicolon-separated instance.day
											// pairs, and only the first pair is applied to this
											// appointment, e.g. 2.1;4.3 sets Instance 2 and mask
											// 2. A pair without a dot makes the index [1] throw,
											// which the catch below logs.
											week_day = recurrencePattern.MonthlyRecurrence.Week_Day;
											instanceDayPairs = week_day.Split(';');
											// The mask is reset first, since this appointment
											// takes its weekday from a single pair.
											rdoRecurrencePattern.DayOfWeekMask = 0;
											if (instanceDayPairs.Length > 0)
											{
												instanceDayPair = instanceDayPairs[0];
												splitweekday = instanceDayPair.Split('.');
												rdoRecurrencePattern.Instance = Convert.ToInt32(splitweekday[0]);
												switch (splitweekday[1])
												{
													case "1":
														rdoRecurrencePattern.DayOfWeekMask |= 2;
														break;
													case "2":
														rdoRecurrencePattern.DayOfWeekMask |= 4;
														break;
													case "3":
														rdoRecurrencePattern.DayOfWeekMask |= 8;
														break;
													case "4":
														rdoRecurrencePattern.DayOfWeekMask |= 16;
														break;
													case "5":
														rdoRecurrencePattern.DayOfWeekMask |= 32;
														break;
													case "6":
														rdoRecurrencePattern.DayOfWeekMask |= 64;
														break;
													case "0":
														rdoRecurrencePattern.DayOfWeekMask |= 1;
														break;
												}
											}

											rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursMonthNth;
											rdoRecurrencePattern.Interval = recurrencePattern.MonthlyRecurrence.Interval;
											rdoRecurrencePattern.Occurrences = recurrencePattern.MonthlyRecurrence.Occurrence;
											if ((recurrencePattern.RecurrenceStartDate != DateTime.MinValue) && (recurrencePattern.RecurrenceStartDate != DateTime.MaxValue))
												rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;

											if (!recurrencePattern.MonthlyRecurrence.NoEndDate)
											{
												if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
												{
													if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
														rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
													else
														rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
												}
											}
											else
											{
												rdoRecurrencePattern.NoEndDate = true;
											}

											// The pair just applied is removed from the source
											// item's Week_Day, e.g. 2.1;4.3 becomes 4.3 and a
											// single pair becomes empty. This change to the source
											// is what ends the chain of appointments below.
											if (week_day.Contains(";"))
											{
												week_day = week_day.Substring(week_day.IndexOf(';') + 1);
												recurrencePattern.MonthlyRecurrence.Week_Day = week_day;
											}
											else
											{
												week_day = "";
												recurrencePattern.MonthlyRecurrence.Week_Day = week_day;
											}
											// With pairs left, this appointment is saved now, and
											// a new one is created and filled by
											// SaveAppointmentItem from the same source. That call
											// reaches SetRecurrence again and applies the next
											// pair, so 2.1;4.3 yields two appointments. The source
											// item is left with an empty Week_Day afterwards.
											if (!string.IsNullOrEmpty(week_day))
											{
												f_rdoAppointmentItem.Save();
												newRecurrence = p_rdoDestFolder.Items.Add(Redemption.rdoItemType.olAppointmentItem) as Redemption.RDOAppointmentItem;
												if (null != newRecurrence) returnVal = SaveAppointmentItem(p_rdoDestFolder, newRecurrence, f_sysAppointmentItem, ref p_itemInfo, p_saveItem);
											}
										}
										catch (Exception repeatingEx)
										{
											m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", repeatingEx.Message);
											m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", repeatingEx.StackTrace);
										}
									}
								}
							}
							break;
						case TORTEZA.SysMessagingItems.RecType.Yearly:
							if (null != f_sysAppointmentItem.RecurrenceObject.YearlyRecurrence)
							{
								// Yearly fields shared by both subtypes are set first; the subtype
								// then adds either MonthOfYear or an nth-weekday instance and
								// mask.
								rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursYearly;
								rdoRecurrencePattern.Interval = recurrencePattern.YearlyRecurrence.Interval;
								if ((recurrencePattern.YearlyRecurrence.Occurrence > 0) && (recurrencePattern.YearlyRecurrence.Occurrence < 1000))
									rdoRecurrencePattern.Occurrences = recurrencePattern.YearlyRecurrence.Occurrence;
								if ((recurrencePattern.RecurrenceStartDate != DateTime.MinValue) && (recurrencePattern.RecurrenceStartDate != DateTime.MaxValue))
									rdoRecurrencePattern.PatternStartDate = recurrencePattern.RecurrenceStartDate;

								if (!recurrencePattern.YearlyRecurrence.NoEndDate)
								{
									if ((recurrencePattern.RecurrenceEndDate != DateTime.MinValue) && (recurrencePattern.RecurrenceEndDate != DateTime.MaxValue))
									{
										if (recurrencePattern.RecurrenceEndDate == recurrencePattern.RecurrenceStartDate)
											rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate.AddMilliseconds(1);
										else
											rdoRecurrencePattern.PatternEndDate = recurrencePattern.RecurrenceEndDate;
									}
								}
								else
								{
									rdoRecurrencePattern.NoEndDate = true;
								}

								if (recurrencePattern.YearlyRecurrence.RecSubType == TORTEZA.SysMessagingItems.RecSubType.Day)
								{
									rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursYearly;
									// MonthOfYearEnum is cast by number into the month value.
									rdoRecurrencePattern.MonthOfYear = (int)recurrencePattern.YearlyRecurrence.MonthOfYearEnum;
								}
								else
								{
									// Weeks.Last maps to instance 5, and an unlisted value keeps
									// 1.
									dayinstancecount = 1;
									rdoRecurrencePattern.RecurrenceType = Redemption.rdoRecurrenceType.olRecursYearNth;
									switch (recurrencePattern.YearlyRecurrence.WeekEnum)
									{
										case TORTEZA.SysMessagingItems.Weeks.First:
											dayinstancecount = 1;
											break;
										case TORTEZA.SysMessagingItems.Weeks.Second:
											dayinstancecount = 2;
											break;
										case TORTEZA.SysMessagingItems.Weeks.Third:
											dayinstancecount = 3;
											break;
										case TORTEZA.SysMessagingItems.Weeks.Fourth:
											dayinstancecount = 4;
											break;
										case TORTEZA.SysMessagingItems.Weeks.Last:
											dayinstancecount = 5;
											break;
									}
									rdoRecurrencePattern.Instance = dayinstancecount;
									// Single days set one mask bit, matching the weekly and
									// monthly switches, with MON as 2 and SUN as 1; MON_TO_FRI is
									// 62 and SAT_AND_SUN is 65, that is 64 plus 1. An unlisted
									// value leaves the mask as it was.
									switch (recurrencePattern.YearlyRecurrence.WeekDaysEnum)
									{
										case TORTEZA.SysMessagingItems.WeekDays.MON:
											rdoRecurrencePattern.DayOfWeekMask = 2;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.TUE:
											rdoRecurrencePattern.DayOfWeekMask = 4;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.WED:
											rdoRecurrencePattern.DayOfWeekMask = 8;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.THR:
											rdoRecurrencePattern.DayOfWeekMask = 16;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.FRI:
											rdoRecurrencePattern.DayOfWeekMask = 32;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.SAT:
											rdoRecurrencePattern.DayOfWeekMask = 64;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.SUN:
											rdoRecurrencePattern.DayOfWeekMask = 1;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.MON_TO_FRI:
											rdoRecurrencePattern.DayOfWeekMask = 62;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.SAT_AND_SUN:
											rdoRecurrencePattern.DayOfWeekMask = 65;
											break;
										case TORTEZA.SysMessagingItems.WeekDays.FRI_TO_SUN:
											rdoRecurrencePattern.DayOfWeekMask = 127;
											break;
									}
								}
							}
							break;
					}
				}
				// Reached by every branch that did not throw out of this try, including when a
				// nested save in the monthly branch returned false.
				returnVal = true;
			}
			catch (Exception e)
			{
				m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "SetRecurrence", e.StackTrace);
				returnVal = false;
			}
			return returnVal;
		}

		/// <summary>
		/// To save mail element
		/// </summary>
		/// <param name="p_rdoMailItem">Redemption Mail item item object</param>
		/// <param name="p_messageItem">Message item object(Mail)</param>
		/// <returns>true/false</returns>
		private bool SaveMailItem(Redemption.RDOFolder p_rdoFolder, Redemption.RDOMail p_rdoMailItem, TORTEZA.SysMessagingItems.GenericMessageItem p_messageItem, ref TORTEZA.Writer.ItemInfo p_itemInfo, bool p_saveItem)
		{
			// Copies a Mail onto a new RDO mail item, adds attachments, marks it sent and saves
			// when p_saveItem is set. The HTML body has its own try, and a failure there goes to
			// the log as information only. Other property errors abort the copy, set ErrorMsg and
			// return false.
			string methodName = "SaveMailItem";
			TORTEZA.SysMessagingItems.Mail mailItem = null;
			bool returnVal = false;
			try
			{
				mailItem = p_messageItem as TORTEZA.SysMessagingItems.Mail;
				if (null != mailItem)
				{
					p_rdoMailItem.UnRead = mailItem.UnRead;
					p_rdoMailItem.AlternateRecipientAllowed = mailItem.AlternateRecipientAllowed;
					p_rdoMailItem.AutoForwarded = mailItem.AutoForwarded;
					p_rdoMailItem.Subject = mailItem.Subject;
					if (!string.IsNullOrEmpty(mailItem.Body)) p_rdoMailItem.Body = mailItem.Body;
					try
					{
						// The charset is read from the HTML string even when the byte form is used
						// below; getCharSet returns empty when no charset is declared.
						String strCharSet = getCharSet(mailItem.HTMLBody);
						if (null != mailItem.ByteArrHtmlBody && mailItem.ByteArrHtmlBody.Length > 0)
						{
							// Raw HTML bytes win over the string. With a declared charset and a
							// target InternetCodepage of 0, the bytes are re-encoded from that
							// charset to UTF-8 and set as HTMLBody. Otherwise, when the source has
							// a non-zero InternetCodepage, the bytes are written unchanged as a
							// raw property, and with neither no HTML is set. An unknown charset
							// name makes GetEncoding throw, and the HTML is skipped.
							if (strCharSet != "" && p_rdoMailItem.InternetCodepage == 0)
							{
								p_rdoMailItem.HTMLBody = System.Text.Encoding.UTF8.GetString(System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(strCharSet), System.Text.Encoding.UTF8, mailItem.ByteArrHtmlBody));
							}
							else if (mailItem.InternetCodepage != 0)
							{
								p_rdoMailItem.set_Fields("http://schemas.microsoft.com/mapi/proptag/0x10130102", mailItem.ByteArrHtmlBody);
							}
						}
						else if (!string.IsNullOrEmpty(mailItem.HTMLBody)) p_rdoMailItem.HTMLBody = mailItem.HTMLBody;
					}
					catch (Exception encodingEx)
					{
						m_objLogFile.LogInformation(encodingEx.Message);
						m_objLogFile.LogInformation(encodingEx.StackTrace);
					}
					// RTF is copied when non-empty, even after a plain or HTML body was set.
					if (!string.IsNullOrEmpty(mailItem.RTFBody)) p_rdoMailItem.RTFBody = mailItem.RTFBody;
					try
					{
						p_rdoMailItem.Categories = mailItem.Categories;
					}
					catch (Exception e)
					{
						m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
						m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
					}
					p_rdoMailItem.BCC = mailItem.BCC;
					p_rdoMailItem.CC = mailItem.CC;
					p_rdoMailItem.Companies = mailItem.Companies;
					p_rdoMailItem.ConversationIndex = mailItem.ConversationIndex;
					p_rdoMailItem.ConversationTopic = mailItem.ConversationTopic;
					if ((mailItem.DeferredDeliveryTime != DateTime.MinValue) && (mailItem.DeferredDeliveryTime != DateTime.MaxValue)) p_rdoMailItem.DeferredDeliveryTime = mailItem.DeferredDeliveryTime;
					p_rdoMailItem.DownloadPictures = mailItem.DownloadPictures;
					if ((mailItem.ExpiryTime != DateTime.MaxValue) && (mailItem.ExpiryTime != DateTime.MinValue)) p_rdoMailItem.ExpiryTime = mailItem.ExpiryTime;
					if ((mailItem.FlagDueBy != DateTime.MinValue) && (mailItem.FlagDueBy != DateTime.MaxValue)) p_rdoMailItem.FlagDueBy = mailItem.FlagDueBy;
					p_rdoMailItem.FlagIcon = mailItem.FlagIcon;
					p_rdoMailItem.FlagRequest = mailItem.FlagRequest;
					p_rdoMailItem.FlagStatus = mailItem.FlagStatus;
					p_rdoMailItem.HidePaperClip = mailItem.HidePaperClip;
					if ((mailItem.Importance >= 0) && (mailItem.Importance <= 2)) p_rdoMailItem.Importance = mailItem.Importance;
					p_rdoMailItem.Mileage = mailItem.Mileage;
					p_rdoMailItem.NoAging = mailItem.NoAging;
					p_rdoMailItem.OriginatorDeliveryReportRequested = mailItem.OriginatorDeliveryReportRequested;
					p_rdoMailItem.ReadReceiptRequested = mailItem.ReadReceiptRequested;
					p_rdoMailItem.ReceivedByName = mailItem.ReceivedByName;
					p_rdoMailItem.ReceivedOnBehalfOfName = mailItem.ReceivedOnBehalfOfName;
					// The received time comes from ReceivedDateTime in the source model.
					if ((mailItem.ReceivedDateTime != DateTime.MaxValue) && (mailItem.ReceivedDateTime != DateTime.MinValue)) p_rdoMailItem.ReceivedTime = mailItem.ReceivedDateTime;
					p_rdoMailItem.SenderEmailAddress = mailItem.SenderEmailAddress;
					p_rdoMailItem.SenderEmailType = mailItem.SenderEmailType;
					p_rdoMailItem.SenderName = mailItem.SenderName;
					p_rdoMailItem.Sensitivity = mailItem.Sensitivity;
					// Sender name, address and type are written a second time as raw property tags
					// when non-empty, after the Sender properties above.
					if (!(string.IsNullOrEmpty(mailItem.SenderName))) p_rdoMailItem.set_Fields("http://schemas.microsoft.com/mapi/proptag/0x0042001E", mailItem.SenderName);
					if (!(string.IsNullOrEmpty(mailItem.SenderEmailAddress))) p_rdoMailItem.set_Fields("http://schemas.microsoft.com/mapi/proptag/0x0065001E", mailItem.SenderEmailAddress);
					if (!(string.IsNullOrEmpty(mailItem.SenderEmailAddress))) p_rdoMailItem.set_Fields("http://schemas.microsoft.com/mapi/proptag/0x1046001E", mailItem.SenderEmailAddress);
					if (!(string.IsNullOrEmpty(mailItem.SenderEmailType))) p_rdoMailItem.set_Fields("http://schemas.microsoft.com/mapi/proptag/0x0064001E", mailItem.SenderEmailType);
					if ((mailItem.SentOn != DateTime.MaxValue) && (mailItem.SentOn != DateTime.MinValue))
						p_rdoMailItem.SentOn = mailItem.SentOn;
					p_rdoMailItem.MessageClass = "IPM.Note";
					p_rdoMailItem.To = mailItem.To;
					// Attachments are added before Sent is set and before Save, so the saved item
					// includes them.
					addAttachment(p_rdoFolder, p_rdoMailItem, mailItem);
					// Every mail written here is marked sent, whatever the source says.
					p_rdoMailItem.Sent = true;
					if (p_saveItem) p_rdoMailItem.Save();
					returnVal = true;
				}
			}
			catch (Exception e)
			{
				p_itemInfo.ErrorMsg = e.Message;
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
			}
			finally
			{ mailItem = null; p_rdoMailItem = null; }
			return returnVal;
		}

		/// <summary>
		/// To add attachment
		/// </summary>
		/// <param name="p_rdoFolder">Folder used to build embedded items</param>
		/// <param name="p_rdoMailItem">Redemption item that receives the attachments</param>
		/// <param name="p_genericMessageItem">Message item holding the attachments</param>
		private void addAttachment(Redemption.RDOFolder p_rdoFolder, Redemption.RDOMail p_rdoMailItem, TORTEZA.SysMessagingItems.GenericMessageItem p_genericMessageItem)
		{
			// Adds each attachment of the source item to p_rdoMailItem by one of four routes:
			// hidden ones by value, OLE objects with their own type, embedded messages rebuilt as
			// temporary items in p_rdoFolder, and everything else through a temporary file. A
			// failure on one attachment is logged and the loop moves on. Temporary items are
			// listed in arrToDelete and deleted in the finally block, and the Attach directory is
			// removed after the loop.
			System.Collections.ArrayList arrToDelete = new System.Collections.ArrayList();
			try
			{
				// Throwaway ItemInfo for the nested Save calls, so errors of embedded items never
				// reach the caller's ItemInfo.
				TORTEZA.Writer.ItemInfo itemInfo = new ItemInfo();
				if (null != p_rdoMailItem && null != p_genericMessageItem)
				{

					{
						if (null != p_genericMessageItem.Attachments && p_genericMessageItem.Attachments.Count > 0)
						{
							// The Attach directory under m_tempPath serves every attachment of
							// this item and is deleted recursively after the loop, together with
							// anything left in it.
							string stringPath = this.m_tempPath;
							stringPath += Path.DirectorySeparatorChar + "Attach";
							if (!Directory.Exists(stringPath))
							{
								Directory.CreateDirectory(stringPath);

							}
							// The loop index doubles as the attachment position for embedded items
							// and files; hidden and OLE attachments use their own Position.
							for (int i = 0; i < p_genericMessageItem.Attachments.Count; i++)
							{
								try
								{
									string strFilePath = String.Empty;
									// Default name when the attachment has no FileName; it is also
									// the display name given to embedded items.
									String strfilename = "Untitled";
									int counter = 1;
									TORTEZA.SysMessagingItems.Attachment attachment = p_genericMessageItem.Attachments[i];
									{
										if (null != attachment)
										{
											if (!string.IsNullOrEmpty(attachment.FileName)) strfilename = attachment.FileName;
											// A hidden attachment is added by value with its
											// content id and Hidden flag, and only there. Errors
											// here are ignored.
											if (attachment.Hidden)
											{
												try
												{
													Redemption.RDOAttachment rdoAttachment = p_rdoMailItem.Attachments.Add(attachment.AsArray, Redemption.rdoAttachmentType.olByValue, attachment.Position, attachment.FileName);
													rdoAttachment.DisplayName = attachment.FileName;
													rdoAttachment.set_Fields(0x3712001E, attachment.ContentID);
													rdoAttachment.Hidden = attachment.Hidden;
												}
												catch (Exception ex)
												{
												}

											}
											else if (attachment.IsOLEObject)
											{
												// OLE attachments are added from their bytes with
												// their own attachment type and position.
												p_rdoMailItem.Attachments.Add(attachment.AsArray, attachment.Type, attachment.Position, attachment.FileName);
											}
											else if (attachment.IsEmbeded && null != attachment.EmbeddedMessage)
											{
												Redemption.RDOMail rdoEmbeddedAttachmentItem = null;
												// Same type dispatch as addItem. The nested Save
												// methods run with p_saveItem false and their return
												// value is ignored, so a failed copy still ends up
												// as an embedded attachment.
												switch (attachment.EmbeddedMessage.GetType().ToString().ToUpperInvariant())
												{
													default:
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olMailItem);
														if (null != rdoEmbeddedAttachmentItem) SaveMailItem(p_rdoFolder, rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.APPOINTMENTITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olAppointmentItem);
														if (null != rdoEmbeddedAttachmentItem) SaveAppointmentItem(p_rdoFolder, (Redemption.RDOAppointmentItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.CONTACTITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olContactItem);
														if (null != rdoEmbeddedAttachmentItem) saveContactItem(p_rdoFolder, (Redemption.RDOContactItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.TASKITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olTaskItem);
														if (null != rdoEmbeddedAttachmentItem) SaveTaskItem(p_rdoFolder, (Redemption.RDOTaskItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.JOURNALITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olJournalItem);
														if (null != rdoEmbeddedAttachmentItem) SaveJournalItem(p_rdoFolder, (Redemption.RDOJournalItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.NOTEITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olNoteItem);
														if (null != rdoEmbeddedAttachmentItem) SaveNoteItem(p_rdoFolder, (Redemption.RDONoteItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
													case "TORTEZA.SYSMESSAGINGITEMS.DISTLISTITEM":
														rdoEmbeddedAttachmentItem = p_rdoFolder.Items.Add(Redemption.rdoItemType.olDistributionListItem);
														if (null != rdoEmbeddedAttachmentItem) SaveDistListItem(p_rdoFolder, (Redemption.RDODistListItem)rdoEmbeddedAttachmentItem, attachment.EmbeddedMessage, ref itemInfo, false);
														break;
												}


												if (null != rdoEmbeddedAttachmentItem)
												{
													// The temporary item is recorded for deletion before
													// it is saved, so the finally block removes it even
													// if Save or the attach throws.
													arrToDelete.Add(rdoEmbeddedAttachmentItem);
													rdoEmbeddedAttachmentItem.Save();
													p_rdoMailItem.Attachments.Add(rdoEmbeddedAttachmentItem, Redemption.rdoAttachmentType.olEmbeddeditem, i, strfilename);
												}
											}
											else
											{
												if (!string.IsNullOrEmpty(strfilename) && !string.IsNullOrEmpty(this.m_tempPath))
												{
													// The extension is appended to the name, and only
													// the last path component is used on disk, so
													// directory parts in the name are dropped; an empty
													// name, . and .. become Untitled.
													strfilename = strfilename + attachment.Extension;
													if (!Directory.Exists(stringPath))
														Directory.CreateDirectory(stringPath);
													string diskFileName = Path.GetFileName(strfilename);
													if (string.IsNullOrEmpty(diskFileName) || diskFileName == "." || diskFileName == "..")
														diskFileName = "Untitled";
													strFilePath = string.Concat(stringPath, Path.DirectorySeparatorChar, diskFileName);
													// An existing file gets a counter appended after the
													// extension, e.g. report.pdf, then report.pdf1, then
													// report.pdf2.
													while (File.Exists(strFilePath))
														strFilePath = string.Concat(stringPath, Path.DirectorySeparatorChar, diskFileName, counter++);
													try
													{
														// A failed write is logged, and the code still goes
														// on to add the path below.
														System.IO.File.WriteAllBytes(strFilePath, attachment.AsArray);
													}
													catch (Exception e)
													{
														m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.Message);
														m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.StackTrace);
													}
													
													// Contact photos go through AddPicture on an RDO
													// contact instead of becoming an ordinary
													// attachment; on an item that is not a contact the
													// photo is not added.
													if (attachment.AttachmentContactPhoto)
													{
														Redemption.RDOContactItem rdoContact = p_rdoMailItem as Redemption.RDOContactItem;
														if (null != rdoContact) rdoContact.AddPicture(strFilePath);
													}
													else
														p_rdoMailItem.Attachments.Add(strFilePath, Redemption.rdoAttachmentType.olByValue, i, strfilename);
													// Each temporary file is removed as soon as it has
													// been added.
													if (!string.IsNullOrEmpty(strFilePath) && File.Exists(strFilePath)) File.Delete(strFilePath);
												}
											}
											attachment = null;
										}

									}
								}
								catch (Exception e)
								{
									m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.Message);
									m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.StackTrace);
								}
							}
							if (Directory.Exists(stringPath))
							{
								Directory.Delete(stringPath, true); // 2nd parameter specifies recursive delete
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.Message);
				m_objLogFile.LogError("RedemptionMethods", "addAttachment", e.StackTrace);
			}
			finally
			{
				try
				{
					for (int iemail = 0; iemail < arrToDelete.Count; iemail++)
					{
						try
						{
							// Deletes each temporary embedded item from the folder; errors are
							// swallowed so one failure does not stop the rest.
							Redemption.RDOMail mapiItem = arrToDelete[iemail] as Redemption.RDOMail;
							if (mapiItem != null) mapiItem.Delete(2);
						}
						catch { }
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// To get the charset of an htmlbody
		/// </summary>
		/// <param name="p_strHtmlBody">Html body in string format</param>
		/// <returns>charset</returns>
		protected string getCharSet(String p_strHtmlBody)
		{
			// Finds charset= without regard to case and returns the text up to the next quote,
			// else the next semicolon, else the next space. A quote is searched first, so a later
			// quote wins over a nearer semicolon or space. Returns empty when there is no charset=
			// or no terminator after it.
			String charset = "";
			String strSearch = "charset=";

			//Computation the length til the next "
			int length = 0;
			try
			{
				if (null != p_strHtmlBody)
				{
					int StartQuotationsPosition = p_strHtmlBody.IndexOf(strSearch, StringComparison.OrdinalIgnoreCase);
					int EndQuotationsPosition = -1;
					if (StartQuotationsPosition != -1)
					{
						StartQuotationsPosition += strSearch.Length;
						// The search starts one character past the value's start, so a quoted
						// value skips its own opening quote: charset="iso-8859-1" takes
						// "iso-8859-1 and the Trim removes the leading quote. For
						// content="text/html; charset=utf-8" the value starts at u and the closing
						// quote ends it, giving utf-8.
						EndQuotationsPosition = p_strHtmlBody.IndexOf("\"", StartQuotationsPosition + 1);

						if (EndQuotationsPosition == -1) EndQuotationsPosition = p_strHtmlBody.IndexOf(";", StartQuotationsPosition + 1);
						if (EndQuotationsPosition == -1) EndQuotationsPosition = p_strHtmlBody.IndexOf(" ", StartQuotationsPosition + 1);
						if (EndQuotationsPosition != -1 && EndQuotationsPosition > StartQuotationsPosition)
							length = EndQuotationsPosition - StartQuotationsPosition;
						if (length > 0) charset = p_strHtmlBody.Substring(StartQuotationsPosition, length).Trim('"');
					}
				}
			}
			catch (Exception e)
			{
				m_objLogFile.LogInformation(e.Message);
				m_objLogFile.LogInformation(e.StackTrace);
			}
			return charset;
		}

		/// <summary>
		/// To log off the redemption session
		/// </summary>
		internal void Release()
		{
			// Logs off only a session that reports LoggedOn; errors are logged, not thrown.
			// m_rdoSession stays assigned, so a later logon call on this instance takes the
			// existing-session branch and does not log on again.
			string methodName = "Release";
			try
			{
				if (null != m_rdoSession && m_rdoSession.LoggedOn) m_rdoSession.Logoff();
			}
			catch (Exception e)
			{
				m_objLogFile.LogError("RedemptionMethods", methodName, e.Message);
				m_objLogFile.LogError("RedemptionMethods", methodName, e.StackTrace);
			}
		}

		#endregion

		/// <summary>
		/// Runs once before the class is first used and creates the logger that every instance
		/// shares.
		/// </summary>
		static RedemptionMethods()
		{
			m_objLogFile = new ExceptionLogger("");
		}
	}
}
