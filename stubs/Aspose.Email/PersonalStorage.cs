/*
 * Plain stand-in for the Outlook PST (Personal Storage) writer: no package at hand writes Outlook's PST
 * format, so the file made here is NOT a real .pst. It is a plain record file that grows as the store
 * is filled, which is all PST_Conversion needs (its split option reads the file's size between messages):
 * - a first line naming the stand-in;
 * - "folder <path>" (with the folder kind for predefined folders) per folder added;
 * - "message <folder path> <byte count>", then the bytes of the .msg file, per message added.
 * Each record is appended and the file closed at once, so the size is current after every message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Inbox,
        Appointments,
        Contacts,
        Drafts,
        Journal,
        Notes,
        Outbox,
        SentItems,
        Tasks
    }

    public class PersonalStorage : IDisposable
    {
        private readonly string path;

        private PersonalStorage(string path)
        {
            this.path = path;
            RootFolder = new FolderInfo(this, "");
        }

        public FolderInfo RootFolder { get; }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            File.WriteAllText(path, "MSG_Export stand-in store (not an Outlook PST)\n");
            return new PersonalStorage(path);
        }

        // A predefined folder is a subfolder of the root; like Outlook, a second one of the same name is refused.
        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
        {
            if (RootFolder.GetSubFolder(name) != null)
            {
                throw new IOException("Folder " + name + " already exists");
            }
            return RootFolder.AddSubFolder(name, " " + kind);
        }

        internal void Append(string header, byte[] bytes)
        {
            using (FileStream fs = new FileStream(path, FileMode.Append))
            {
                byte[] head = Encoding.UTF8.GetBytes(header + "\n");
                fs.Write(head, 0, head.Length);
                fs.Write(bytes, 0, bytes.Length);
            }
        }

        // Every record is already written and closed; there is nothing left to release.
        public void Dispose()
        {
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage store;
        private readonly string path;
        private readonly Dictionary<string, FolderInfo> subFolders = new Dictionary<string, FolderInfo>();

        internal FolderInfo(PersonalStorage store, string path)
        {
            this.store = store;
            this.path = path;
        }

        public FolderInfo GetSubFolder(string name)
        {
            subFolders.TryGetValue(name, out FolderInfo folder);
            return folder;
        }

        public FolderInfo AddSubFolder(string name)
        {
            return AddSubFolder(name, "");
        }

        internal FolderInfo AddSubFolder(string name, string kind)
        {
            FolderInfo folder = new FolderInfo(store, path + "/" + name);
            subFolders[name] = folder;
            store.Append("folder " + folder.path + kind, new byte[0]);
            return folder;
        }

        public void AddMessage(MapiMessage message)
        {
            store.Append("message " + path + " " + message.Bytes.Length, message.Bytes);
        }
    }
}
