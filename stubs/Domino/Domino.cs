/*
 * Plain stand-in for Lotus Notes' Domino COM interop, which needs the Notes client and can't run here.
 * A template (mail9.ntf) opens without a file. A database created from it is a text file at its path;
 * each line is "Name: value". Saving a document appends its block ("Document: <id>", its items, "End: <id>");
 * PutInFolder appends "Folder: <id> <folder>" and Remove appends "Removed: <id>", so the file grows with
 * every message. The HTML body and the attachments are kept as base64 ("<type or file name>;base64,...").
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Domino
{
    public enum ACLLEVEL
    {
        ACLLEVEL_READER
    }

    public enum EMBED_TYPE
    {
        EMBED_ATTACHMENT
    }

    public enum MIME_ENCODING
    {
    }

    public class NotesSession
    {
        public bool ConvertMime { get; set; }

        /// <summary>
        /// Ignores the password, where Domino's Initialize opens the session with the user's Notes
        /// ID and fails on a wrong one.
        /// </summary>
        public void Initialize(string password)
        {
        }

        public NotesDbDirectory GetDbDirectory(string server)
        {
            return new NotesDbDirectory();
        }

        public NotesStream CreateStream()
        {
            return new NotesStream();
        }
    }

    public class NotesDbDirectory
    {
        public NotesDatabase OpenDatabase(string dbFile, bool failover)
        {
            return new NotesDatabase(dbFile);
        }
    }

    public class NotesDatabase
    {
        private readonly string path;

        internal NotesDatabase(string path)
        {
            this.path = path;
        }

        public string Title
        {
            set { Append("Title: " + value + "\n"); }
        }

        public NotesDatabase CreateFromTemplate(string server, string dbFile, bool inherit, int maxSize)
        {
            // Ignores server, inherit and maxSize and copies nothing from the template; the new
            // file holds only the template's path.
            File.WriteAllText(dbFile, "Template: " + path + "\n");
            return new NotesDatabase(dbFile);
        }

        public void GrantAccess(string name, ACLLEVEL level)
        {
            Append("Access: " + name + " " + level + "\n");
        }

        public NotesDocument CreateDocument()
        {
            return new NotesDocument(this);
        }

        internal void Append(string text)
        {
            File.AppendAllText(path, text);
        }
    }

    public class NotesDocument
    {
        private readonly NotesDatabase db;
        private readonly string id = Guid.NewGuid().ToString("N");
        internal readonly StringBuilder Items = new StringBuilder();

        internal NotesDocument(NotesDatabase db)
        {
            this.db = db;
        }

        public NotesMIMEEntity CreateMIMEEntity(string name)
        {
            return new NotesMIMEEntity(this, name);
        }

        public void ReplaceItemValue(string name, object value)
        {
            // Each call adds one more line, so setting the same item twice leaves both, where
            // Domino replaces the item's value.
            Items.Append(name + ": " + Convert.ToString(value, CultureInfo.InvariantCulture) + "\n");
        }

        public NotesRichTextItem CreateRichTextItem(string name)
        {
            return new NotesRichTextItem(this, name);
        }

        public void Save(bool force, bool makeResponse, bool markRead)
        {
            // Each call writes the whole block again, so saving one document twice gives two
            // blocks, where Domino updates the stored note.
            db.Append("Document: " + id + "\n" + Items + "End: " + id + "\n");
        }

        public void PutInFolder(string folder, bool createOnFail)
        {
            db.Append("Folder: " + id + " " + folder + "\n");
        }

        public void Remove(bool force)
        {
            db.Append("Removed: " + id + "\n");
        }
    }

    public class NotesMIMEEntity
    {
        private readonly NotesDocument doc;
        private readonly string name;

        internal NotesMIMEEntity(NotesDocument doc, string name)
        {
            this.doc = doc;
            this.name = name;
        }

        public NotesMIMEHeader CreateHeader(string headerName)
        {
            return new NotesMIMEHeader(doc, headerName);
        }

        public void SetContentFromText(NotesStream stream, string contentType, MIME_ENCODING encoding)
        {
            doc.Items.Append(name + ": " + contentType + ";base64," + Convert.ToBase64String(File.ReadAllBytes(stream.Path)) + "\n");
        }
    }

    public class NotesMIMEHeader
    {
        private readonly NotesDocument doc;
        private readonly string name;

        internal NotesMIMEHeader(NotesDocument doc, string name)
        {
            this.doc = doc;
            this.name = name;
        }

        public void SetHeaderVal(string value)
        {
            doc.ReplaceItemValue(name, value);
        }
    }

    public class NotesStream
    {
        internal string Path;

        public void Open(string path, string charset)
        {
            Path = path;
        }

        // The stand-in reads the file when its content is set; it keeps no handle to release.
        public void Close()
        {
        }
    }

    public class NotesRichTextItem
    {
        private readonly NotesDocument doc;
        private readonly string name;

        internal NotesRichTextItem(NotesDocument doc, string name)
        {
            this.doc = doc;
            this.name = name;
        }

        public NotesEmbeddedObject EmbedObject(EMBED_TYPE type, string className, string source, string objectName)
        {
            string fileName = source.Substring(source.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            doc.Items.Append(name + ": " + fileName + ";base64," + Convert.ToBase64String(File.ReadAllBytes(source)) + "\n");
            return new NotesEmbeddedObject();
        }
    }

    public class NotesEmbeddedObject
    {
    }
}
