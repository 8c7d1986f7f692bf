// Stand-in for Aspose.Email's License and MailMessage: the paid library can't be had here. MailMessage reads an Outlook
// .msg with MsgReader and saves it as EML (RFC 822, MimeKit), as HTML (with or without a From/Sent/To/Subject header
// that names the attachments) or as MHTML (multipart/related, MimeKit, with the attachments as parts that the header
// links by name). Only the members that Conversion.cs calls are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;
using MsgReader.Outlook;
using Msg = MsgReader.Outlook.Storage;

namespace Aspose.Email
{
    /// <summary>
    /// SetLicense in this stub ignores its path and reads nothing, so it never throws; Aspose's
    /// License reads the licence file and throws when it is missing or invalid.
    /// </summary>
    public class License
    {
        // No licence is needed: nothing to read.
        public void SetLicense(string path)
        {
        }
    }

    public class MailMessage
    {
        public DateTime Date { get; private set; }
        public MailAddress From { get; private set; }
        public string Subject { get; private set; }
        public MailAddressCollection To { get; } = new MailAddressCollection();
        public string Body { get; private set; }
        public string HtmlBody { get; private set; }
        public List<Attachment> Attachments { get; } = new List<Attachment>();

        private readonly MailAddressCollection cc = new MailAddressCollection();

        // Parts the HTML body shows by "cid:" (pictures in the body); not listed in Attachments.
        private readonly List<Attachment> inline = new List<Attachment>();

        /// <summary>
        /// This stub reads only Outlook .msg files, through MsgReader; Aspose's MailMessage.Load
        /// also recognises EML, MHT and other message formats.
        /// </summary>
        public static MailMessage Load(string path)
        {
            using (var msg = new Msg.Message(path))
            {
                var mail = new MailMessage();
                mail.Date = (msg.SentOn ?? msg.ReceivedOn ?? msg.CreationTime)?.LocalDateTime ?? DateTime.MinValue;
                mail.From = MailAddress.Make(msg.Sender?.DisplayName, msg.Sender?.Email);
                mail.Subject = msg.Subject ?? "";
                foreach (var r in msg.Recipients)
                {
                    var list = r.Type == RecipientType.To ? mail.To : r.Type == RecipientType.Cc ? mail.cc : null;
                    var address = MailAddress.Make(r.DisplayName, r.Email);
                    if (list != null && address != null)
                    {
                        list.Add(address);
                    }
                }
                mail.Body = msg.BodyText;
                mail.HtmlBody = msg.BodyHtml;
                foreach (var item in msg.Attachments)
                {
                    var attach = new Attachment();
                    if (item is Msg.Attachment file)
                    {
                        attach.Name = file.FileName;
                        attach.Data = file.Data;
                        attach.ContentId = file.ContentId;
                    }
                    else
                    {
                        var inner = (Msg.Message)item;
                        var data = new MemoryStream();
                        inner.Save(data);
                        attach.Name = inner.FileName;
                        attach.Data = data.ToArray();
                    }
                    bool shown = !string.IsNullOrEmpty(attach.ContentId) && mail.HtmlBody != null && mail.HtmlBody.Contains("cid:" + attach.ContentId);
                    (shown ? mail.inline : mail.Attachments).Add(attach);
                }
                return mail;
            }
        }

        public void Save(string path)
        {
            Save(path, SaveOptions.DefaultHtml);
        }

        public void Save(string path, SaveOptions options)
        {
            if (options is MhtSaveOptions mht)
            {
                var mime = ToMime(null, Html(mht.MhtFormatOptions.HasFlag(MhtFormatOptions.WriteHeader), true, true), new Attachment[0]);
                var related = mime.Body as MultipartRelated ?? new MultipartRelated(mime.Body);
                foreach (var file in Attachments)
                {
                    related.Add(new MimePart(MimeTypes.GetMimeType(file.Name))
                    {
                        FileName = file.Name,
                        ContentLocation = new Uri(Uri.EscapeDataString(file.Name), UriKind.Relative),
                        Content = new MimeContent(new MemoryStream(file.Data)),
                        ContentTransferEncoding = ContentEncoding.Base64
                    });
                }
                mime.Body = related;
                mime.WriteTo(path);
            }
            else if (options is HtmlSaveOptions html)
            {
                string text = Html(html.HtmlFormatOptions.HasFlag(HtmlFormatOptions.WriteHeader), html.HtmlFormatOptions.HasFlag(HtmlFormatOptions.WriteCompleteEmailAddress), false);
                foreach (var part in inline)
                {
                    text = text.Replace("cid:" + part.ContentId, "data:" + MimeTypes.GetMimeType(part.Name) + ";base64," + Convert.ToBase64String(part.Data));
                }
                File.WriteAllText(path, text, Encoding.UTF8);
            }
            else
            {
                ToMime(Body, HtmlBody, Attachments).WriteTo(path);
            }
        }

        // The message as RFC 822, for EML, MHT and MBOX.
        internal MimeMessage ToMime(string text, string html, IEnumerable<Attachment> files)
        {
            var builder = new BodyBuilder { TextBody = text, HtmlBody = html };
            foreach (var part in inline)
            {
                builder.LinkedResources.Add(part.Name, part.Data).ContentId = part.ContentId;
            }
            foreach (var file in files)
            {
                builder.Attachments.Add(file.Name, file.Data);
            }
            var mime = new MimeMessage { Subject = Subject, Body = builder.ToMessageBody() };
            if (From != null)
            {
                mime.From.Add(From.Mailbox());
            }
            mime.To.AddRange(To.Select(a => a.Mailbox()));
            mime.Cc.AddRange(cc.Select(a => a.Mailbox()));
            if (Date != DateTime.MinValue)
            {
                mime.Date = Date;
            }
            return mime;
        }

        // The HTML body (or the text body made into HTML), with the header lines at the top of <body> when asked;
        // the attachments' line names them, and in MHT links the file's parts.
        private string Html(bool header, bool complete, bool mht)
        {
            string html = HtmlBody ?? "<html><head><meta charset=\"utf-8\"></head><body><div style=\"white-space: pre-wrap\">" + WebUtility.HtmlEncode(Body ?? "") + "</div></body></html>";
            if (!header)
            {
                return html;
            }
            string lines = "<div style=\"font-family: sans-serif\">"
                + Line("From", From == null ? "" : From.Show(complete))
                + Line("Sent", Date.ToString("f"))
                + Line("To", To.Show(complete))
                + (cc.Count > 0 ? Line("Cc", cc.Show(complete)) : "")
                + Line("Subject", Subject)
                + (Attachments.Count > 0 ? "<b>Attachments:</b> " + string.Join(", ", Attachments.Select(a => Link(a, mht))) + "<br>" : "")
                + "</div><hr>";
            var body = Regex.Match(html, "<body[^>]*>", RegexOptions.IgnoreCase);
            return body.Success ? html.Insert(body.Index + body.Length, lines) : lines + html;
        }

        private static string Link(Attachment file, bool mht)
        {
            string name = WebUtility.HtmlEncode(file.Name);
            return mht ? "<a href=\"" + Uri.EscapeDataString(file.Name) + "\">" + name + "</a>" : name;
        }

        private static string Line(string title, string text)
        {
            return "<b>" + title + ":</b> " + WebUtility.HtmlEncode(text) + "<br>";
        }
    }

    public class Attachment
    {
        public string Name { get; internal set; }
        internal byte[] Data;
        internal string ContentId;

        public void Save(string path)
        {
            File.WriteAllBytes(path, Data);
        }
    }

    public class MailAddress
    {
        internal string Name;
        internal string Address;

        internal static MailAddress Make(string name, string address)
        {
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(address))
            {
                return null;
            }
            return new MailAddress { Name = name == address ? "" : name ?? "", Address = address ?? "" };
        }

        public static implicit operator MailAddress(string address)
        {
            return Make("", address);
        }

        public override string ToString()
        {
            return Name == "" ? Address : Address == "" ? Name : Name + " <" + Address + ">";
        }

        // Name and address, or only the name (the address when there is no name).
        internal string Show(bool complete)
        {
            return complete || Name == "" ? ToString() : Name;
        }

        internal MailboxAddress Mailbox()
        {
            return new MailboxAddress(Name, MailboxAddress.TryParse(Address, out var box) ? box.Address : "");
        }
    }

    public class MailAddressCollection : List<MailAddress>
    {
        public override string ToString()
        {
            return string.Join(", ", this);
        }

        internal string Show(bool complete)
        {
            return string.Join(", ", this.Select(a => a.Show(complete)));
        }
    }

    // DefaultEml (a plain SaveOptions) saves RFC 822; HtmlSaveOptions saves HTML; MhtSaveOptions saves MHTML.
    public class SaveOptions
    {
        public static SaveOptions DefaultEml => new SaveOptions();
        public static SaveOptions DefaultHtml => new HtmlSaveOptions();
    }

    public class HtmlSaveOptions : SaveOptions
    {
        public HtmlFormatOptions HtmlFormatOptions { get; set; }
    }

    public class MhtSaveOptions : SaveOptions
    {
        public MhtFormatOptions MhtFormatOptions { get; set; }
    }

    [Flags]
    public enum HtmlFormatOptions
    {
        WriteHeader = 1,
        WriteCompleteEmailAddress = 2
    }

    [Flags]
    public enum MhtFormatOptions
    {
        WriteHeader = 1
    }
}
