// Stand-in for Aspose.Email's MBOX writers: the paid library can't be had here. MboxrdStorageWriter writes an mboxrd
// file: for each message a "From " line (sender address and asctime date), the message as RFC 822 (MimeKit) with
// lines that begin with ">*From " quoted by one more '>', and a blank line.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public abstract class MboxStorageWriter : IDisposable
    {
        public abstract void WriteMessage(MailMessage message);

        public abstract void Dispose();
    }

    public class MboxrdStorageWriter : MboxStorageWriter
    {
        // Latin-1 maps each byte to one char and back, so 8-bit message bytes pass through unchanged.
        private static readonly Encoding Bytes = Encoding.GetEncoding("iso-8859-1");
        private readonly Stream file;

        public MboxrdStorageWriter(string path, bool append)
        {
            file = new FileStream(path, append ? FileMode.Append : FileMode.Create);
        }

        public override void WriteMessage(MailMessage message)
        {
            var data = new MemoryStream();
            var format = FormatOptions.Default.Clone();
            format.NewLineFormat = NewLineFormat.Unix;
            message.ToMime(message.Body, message.HtmlBody, message.Attachments).WriteTo(format, data);
            string text = Regex.Replace(Bytes.GetString(data.ToArray()), "^(>*From )", ">$1", RegexOptions.Multiline);
            DateTime date = message.Date.ToUniversalTime();
            string sender = string.IsNullOrEmpty(message.From?.Address) ? "MAILER-DAEMON" : message.From.Address;
            string from = string.Format(CultureInfo.InvariantCulture, "From {0} {1:ddd MMM} {2,2} {1:HH:mm:ss yyyy}\n", sender, date, date.Day);
            byte[] bytes = Bytes.GetBytes(from + text + (text.EndsWith("\n") ? "\n" : "\n\n"));
            file.Write(bytes, 0, bytes.Length);
        }

        public override void Dispose()
        {
            file.Dispose();
        }
    }
}
