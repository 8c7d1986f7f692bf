/*
 * Stand-in for the MAPI message of the Outlook library (used by the PST stand-in, see PersonalStorage.cs):
 * a message loaded from a .msg file is kept as the file's bytes, which is what the stand-in store holds.
 */
using System.IO;

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        internal byte[] Bytes;

        public static MapiMessage FromFile(string path)
        {
            return new MapiMessage { Bytes = File.ReadAllBytes(path) };
        }

        public static MapiMessage FromMailMessage(string path)
        {
            return FromFile(path);
        }
    }
}
