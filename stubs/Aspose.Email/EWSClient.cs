/*
 * Plain stand-in for the Office 365 / Exchange Web Services client: the server and its sign-in can't be
 * had here, so this client makes NO network call and ignores the url and credentials. It keeps the mailbox
 * in the local folder named by the environment variable MSG_EXPORT_MAILBOX:
 * - a mail folder is a subfolder, its Uri is its local path, and the mailbox folder is the RootUri;
 * - an appended message is saved as an .eml file with a unique name in its folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Aspose.Email.Clients.Exchange.WebService;

namespace Aspose.Email.Clients.Exchange
{
    public class ExchangeFolderInfo
    {
        public string DisplayName { get; set; }

        public string Uri { get; set; }
    }

    public class ExchangeFolderInfoCollection : List<ExchangeFolderInfo>
    {
    }

    public class ExchangeMailboxInfo
    {
        public string RootUri { get; set; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public interface IEWSClient
    {
        ExchangeMailboxInfo MailboxInfo { get; }

        void CreateFolder(string parentUri, string name);

        ExchangeFolderInfoCollection ListSubFolders(string uri);

        void AppendMessage(string uri, MailMessage message);
    }

    public class EWSClient : IEWSClient
    {
        public ExchangeMailboxInfo MailboxInfo { get; private set; }

        // Fails, as a refused sign-in would, where MSG_EXPORT_MAILBOX is unset or its folder is missing.
        public static IEWSClient GetEWSClient(string url, NetworkCredential credential)
        {
            string root = Environment.GetEnvironmentVariable("MSG_EXPORT_MAILBOX");
            if (!Directory.Exists(root))
            {
                throw new InvalidOperationException("MSG_EXPORT_MAILBOX does not name an existing mailbox folder");
            }
            return new EWSClient { MailboxInfo = new ExchangeMailboxInfo { RootUri = root } };
        }

        // Like the server, refuses a folder that already exists.
        public void CreateFolder(string parentUri, string name)
        {
            string path = Path.Combine(parentUri, name);
            if (Directory.Exists(path))
            {
                throw new IOException("Folder " + name + " already exists");
            }
            Directory.CreateDirectory(path);
        }

        public ExchangeFolderInfoCollection ListSubFolders(string uri)
        {
            ExchangeFolderInfoCollection folders = new ExchangeFolderInfoCollection();
            foreach (string dir in Directory.GetDirectories(uri))
            {
                folders.Add(new ExchangeFolderInfo { DisplayName = Path.GetFileName(dir), Uri = dir });
            }
            return folders;
        }

        public void AppendMessage(string uri, MailMessage message)
        {
            message.Save(Path.Combine(uri, Guid.NewGuid().ToString("N") + ".eml"), SaveOptions.DefaultEml);
        }
    }
}
