/*
 * Builds a create-or-logon user description from the arguments and App.config, then calls
 * CreateInstance, AddFolder, AddItem and Release in that order. The exit code is 2 on bad usage, 1
 * for no writer or any exception, and 0 once Release returns, whatever AddFolder and AddItem
 * reported.
 */
using System;
using System.Configuration;
using System.IO;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace TORTEZA.ExchangeWriter.Example
{
    /// <summary>
    /// Plays the host: gets a writer from ExchangeFactory, adds a folder and one mail to it, and
    /// releases the writer. The settings are in App.config.
    /// </summary>
    class Program
    {
        static int Main(string[] p_args)
        {
            // The four required arguments are mode, account, folder path and subject. A fifth
            // names a file to attach, and anything after it is ignored.
            if (p_args.Length < 4 || (p_args[0] != "create" && p_args[0] != "logon"))
            {
                Console.WriteLine("usage: create|logon <account> <folder path> <subject> [file to attach]");
                return 2;
            }
            var settings = ConfigurationManager.AppSettings;
            // AppSettings gives null for a missing key, and such nulls are passed on unchecked.
            var admin = new UserAdmin { UserName = settings["AdminUser"], Password = settings["AdminPassword"] };
            object userInfo;
            // The usage check has already limited the mode to create or logon, so the else branch
            // is logon. There the SMTP address is the account plus "@" plus the DomainName
            // setting.
            if (p_args[0] == "create")
                userInfo = new CreateExchUserAndMailbox
                {
                    UserAdmin = admin,
                    UserObj = new ExchangeUser
                    {
                        SamAccountName = p_args[1],
                        domainName = settings["DomainName"],
                        pathOfMailStore = settings["MailStorePath"],
                        MSExchangeServerPath = settings["ExchangeServerPath"],
                        exchServerName = settings["ExchangeServerName"]
                    }
                };
            else
                userInfo = new ExchangeUserCredentials
                {
                    SamAccountName = p_args[1],
                    UserSMTPAdd = p_args[1] + "@" + settings["DomainName"],
                    ExchangeActDirIP = settings["ExchangeActDirIP"],
                    UserAdmin = admin
                };
            try
            {
                var writer = new ExchangeFactory().CreateInstance(new CreateMailboxWriterParams { tempPath = settings["TempPath"], userInfo = userInfo });
                Console.WriteLine(writer == null ? "no writer" : "writer " + writer.GetWriterID());
                if (writer == null)
                    return 1;
                // The handlers are attached before AddFolder and AddItem, so no per-item event
                // raised during those calls is missed.
                writer.OnExportSuccess += p_info => Print("OnExportSuccess", p_info);
                writer.OnExportFailure += p_info => Print("OnExportFailure", p_info);
                // The path comes straight from the command line. Levels are split by backslashes,
                // so Inbox\Export names Export below Inbox.
                var folder = new Folder { m_folderPath = p_args[2], m_FolderType = FolderType.MailFolder };
                Console.WriteLine("AddFolder: " + writer.AddFolder(folder));
                var mail = new Mail { Subject = p_args[3], Body = "Written by the example host.", SentOn = DateTime.Now };
                // The file is read whole into memory. Path.GetExtension keeps the dot, so
                // report.pdf gives FileName report and Extension .pdf.
                if (p_args.Length > 4)
                    mail.Attachments.Add(new Attachment
                    {
                        FileName = Path.GetFileNameWithoutExtension(p_args[4]),
                        Extension = Path.GetExtension(p_args[4]),
                        AsArray = File.ReadAllBytes(p_args[4])
                    });
                Console.WriteLine("AddItem: " + writer.AddItem(folder, new CreateParams { objGenericMsgItem = mail }));
                writer.Release();
                return 0;
            }
            catch (Exception ex)
            {
                // Any exception ends here, whether it comes from the factory, the writer or
                // reading the attachment. Only its type name and message are printed.
                Console.WriteLine(ex.GetType().Name + ": " + ex.Message);
                return 1;
            }
        }

        static void Print(string p_event, ItemInfo p_info)
        {
            Console.WriteLine(p_event + ": ReaderID " + p_info.ReaderID + ", Type " + p_info.Type + ", ErrorMsg " + p_info.ErrorMsg);
        }
    }
}
