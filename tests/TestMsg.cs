// Test helper: writes small Outlook .msg files (compound file with MAPI property streams, Unicode strings)
// with OpenMcdf, so the tests have real .msg input that MsgReader reads back.
using System;
using System.IO;
using System.Text;
using OpenMcdf;

namespace MSG_Export.Tests
{
    public static class TestMsg
    {
        // Writes a .msg at path with one To recipient ("Name <mail>" or just "mail") and the given attachments; returns path.
        public static string Write(string path, string subject, string fromName, string fromEmail, string to, DateTime sent,
            string body, string html = null, params (string name, byte[] data)[] attachments)
        {
            var i = to.IndexOf('<');
            var toName = i > 0 ? to.Substring(0, i).Trim() : to;
            var toMail = i > 0 ? to.Substring(i + 1).TrimEnd('>').Trim() : to;
            var n = attachments.Length;
            using (var root = RootStorage.Create(path))
            {
                // The eight ints form the top-level header (32 bytes), while the recipient and
                // attachment storages below get two (8 bytes). The 1 and n here match the single
                // recipient storage and the n attachment storages this method creates. Sent is
                // stored twice as a FILETIME from ToFileTime, which converts local time to UTC
                // ticks.
                var msg = new Props(root, 0, 0, 1, n, 1, n, 0, 0)
                    .Str(0x001A, "IPM.Note").Str(0x0037, subject).Str(0x0E1D, subject).Str(0x1000, body)
                    .Str(0x0C1A, fromName).Str(0x0C1F, fromEmail).Str(0x0C1E, "SMTP").Str(0x5D01, fromEmail)
                    .Str(0x0042, fromName).Str(0x0065, fromEmail).Str(0x0064, "SMTP").Str(0x5D02, fromEmail)
                    .Str(0x0E04, toName).Val(0x0039, 0x0040, sent.ToFileTime()).Val(0x0E06, 0x0040, sent.ToFileTime())
                    .Val(0x3FDE, 0x0003, 65001);
                // The HTML body is written only when given, as UTF-8 bytes in a binary stream
                // rather than through Str.
                if (html != null)
                {
                    msg.Bin(0x1013, 0x0102, Encoding.UTF8.GetBytes(html));
                }
                // Save writes the buffered entry table once, so every Str, Bin and Val call must
                // come before it. It must also run inside the using, before the root storage is
                // disposed.
                msg.Save();
                // Only one recipient is written, so its storage always carries index 00000000.
                new Props(root.CreateStorage("__recip_version1.0_#00000000"), 0, 0)
                    .Str(0x3001, toName).Str(0x3003, toMail).Str(0x3002, "SMTP").Str(0x39FE, toMail)
                    .Val(0x0C15, 0x0003, 1).Val(0x3000, 0x0003, 0).Save();
                // Attachment storages are numbered by index in eight hex digits, so a = 10 gives
                // "__attach_version1.0_#0000000A".
                for (var a = 0; a < n; a++)
                {
                    new Props(root.CreateStorage($"__attach_version1.0_#{a:X8}"), 0, 0)
                        .Str(0x3707, attachments[a].name).Str(0x3704, attachments[a].name).Str(0x3001, attachments[a].name)
                        .Bin(0x3701, 0x0102, attachments[a].data).Val(0x3705, 0x0003, 1).Val(0x0E21, 0x0003, a)
                        .Val(0x0E20, 0x0003, attachments[a].data.Length).Save();
                }
            }
            return path;
        }

        // Collects the fixed-size property entries of one storage (after its header) and writes variable ones as streams.
        private class Props
        {
            private readonly Storage storage;
            /// <summary>
            /// Holds the header ints followed by one 16-byte entry per property, all kept in memory
            /// until Save copies them into the storage's properties stream.
            /// </summary>
            private readonly BinaryWriter w = new BinaryWriter(new MemoryStream());

            public Props(Storage storage, params int[] header)
            {
                this.storage = storage;
                foreach (var h in header)
                {
                    w.Write(h);
                }
            }

            public Props Str(int id, string value)
            {
                // The extra 2 counts a UTF-16 terminator in the recorded size without writing it
                // to the stream. "Team lunch" writes 20 bytes and records 22.
                return Bin(id, 0x001F, Encoding.Unicode.GetBytes(value), 2);
            }

            public Props Bin(int id, int type, byte[] data, int extra = 0)
            {
                using (var s = storage.CreateStream($"__substg1.0_{id:X4}{type:X4}"))
                {
                    s.Write(data, 0, data.Length);
                }
                // << binds tighter than |, so id 0x0037 with type 0x001F gives tag 0x0037001F, the
                // same hex pair used in the stream name above.
                w.Write(type | id << 16);
                w.Write(6);
                w.Write(data.Length + extra);
                // Pads the size to fill the entry's 8-byte value field, so the entry is 16 bytes
                // like those from Val.
                w.Write(0);
                return this;
            }

            public Props Val(int id, int type, long value)
            {
                w.Write(type | id << 16);
                w.Write(6);
                // The long fills all 8 value bytes; little-endian order puts a small int value in
                // the first four.
                w.Write(value);
                return this;
            }

            public void Save()
            {
                var bytes = ((MemoryStream)w.BaseStream).ToArray();
                using (var s = storage.CreateStream("__properties_version1.0"))
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
