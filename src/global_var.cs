/*
 * Shared state of the program: the main window writes the source here, Form_saving the format and
 * its options, the conversions their progress, and Form_Progress reads it back.
 */
using System.Collections.Generic;
using Aspose.Email.Clients.Exchange.WebService;

namespace MSG_Export
{
    public static class global_var
    {
        // Source chosen in the main window: folders, or single files of one folder.
        public static List<string> path = new List<string>();
        public static bool Is_File = false;
        public static string Selected_Node;

        // Licence: the demo marker until the registry holds another.
        public static string lic = "ZGVtbw";
        public static string lic_type;

        // Export options written by Form_saving.
        public static string convert_format;
        public static string name_format;
        public static string destination;
        public static bool single_pdf = false;
        public static bool embed_attch = false;
        public static bool split = false;
        public static string split_size;
        public static bool separate_file = false;
        public static IEWSClient client;

        // Progress shown by Form_Progress.
        public static string flder_nme;
        public static string file_nme;
        public static int item_count = 0;
        public static int prgs_max = 0;
        public static bool pause = false;
        public static bool stop = false;
        public static bool frm_close = false;
    }
}
