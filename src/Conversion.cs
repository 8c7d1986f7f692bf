/*
 * Converts Outlook .msg files, either from the folders listed in global_var.path or from single
 * files when global_var.Is_File is set, into one output format per public method. The formats are
 * DOC, EML, EMLX, HTML, MBOX, MHT, NSF, PDF, PST, RTF, XPS, gzipped tar archives of EML files, or
 * uploads to a mailbox through global_var.client. Most methods load each message with
 * Aspose.Email, build a file name from global_var.name_format, add a "(n)" suffix when that name
 * is taken, and write below a timestamped folder inside global_var.destination. Between messages
 * the loops read the shared pause, stop and license flags from global_var, and they report
 * progress through item_count, prgs_max, flder_nme and file_nme. On normal completion a method
 * passes its per-folder errors to ShowResult, resets item_count and file_count, and sets frm_close
 * to false.
 */
using NReco.PdfGenerator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Storage.Mbox;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace MSG_Export
{
    /// <summary>
    /// Every member is static, so all conversions in the process share file_count, embd and
    /// counterp as well as the global_var fields. A value left by one run is still there when the
    /// next run begins, unless that method resets it.
    /// </summary>
    class Conversion
    {
        /// <summary>
        /// Counts the messages handled in single-file mode across all entries of global_var.path.
        /// In that mode each entry is one file, so a counter scoped to one entry would never pass
        /// 1. item_count is copied from this field so the progress display keeps rising. The
        /// conversion methods set it back to 0 at their normal end.
        /// </summary>
        public static int file_count = 0;

        /// <summary>
        /// Attachment folder that attachment() reads from and then empties. PDF_Conversion points
        /// it at the current output folder's Attachment directory before it processes each message,
        /// so the field must be set before attachment() is called. Its starting value is the system
        /// temp path. NSF_Conversion declares a local with the same name, so that method works on
        /// its own temp folder and never changes this field.
        /// </summary>
        public static string embd = Path.GetTempPath();

        /// <summary>
        /// Number that goes in parentheses when a PST file is split by size. PST_Conversion and
        /// child_node_pst share it, so split names keep one rising sequence even during recursion.
        /// It is set back to 1 only when a folder starts in separate_file mode. In every other case
        /// it keeps the last value, and because it is static that includes values left by earlier
        /// runs.
        /// </summary>
        public static int counterp = 1;

        // Ends a conversion with its message: the folders that failed, each with its error, or success.
        private static void ShowResult(string failed)
        {
            // Every caller starts failed as the empty string. Each folder that throws appends a
            // new line with its path, a colon and the exception text, so any non-empty value means
            // at least one folder stopped before its last message. Example: two failures give a
            // header line followed by two lines of the form path: message.
            if (failed != "")
                MessageBox.Show("Conversion finished with errors!" + Environment.NewLine + "These folders were not fully converted:" + failed, "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show("Conversion Done Successfully!" + Environment.NewLine + "Your Output files are saved in your selected location", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #region for DOC
        /// <summary>
        /// Writes one .doc file per message. The message is first saved as HTML in a temp folder,
        /// under a name built from global_var.name_format. A hidden Word instance then opens that
        /// HTML, turns linked pictures into embedded ones, inserts a plain-text header at the start
        /// and saves the result in the binary Word format. The .doc goes under par_dir with the
        /// same base name, including any "(n)" suffix.
        /// </summary>
        public static void DOC_Conversion()
        {
            
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // Applies the Aspose.Email license from a file given only by name, before any
            // MailMessage is loaded or saved. Every conversion method repeats this call at its
            // start instead of relying on an earlier call.
            license.SetLicense("Aspose.Email.lic");
            

            // Holds the first folder entry of the subtree being converted. Later entries whose
            // path contains it are saved under a path relative to its parent, so the source folder
            // hierarchy is rebuilt under par_dir. An entry that does not contain it starts a new
            // subtree.
            string cur_dir = null;
            // Root directory for this run's DOC output. Each message's .doc is placed at par_dir
            // plus the relative folder flder_to_save.
            string par_dir = null;

            // The pattern gives two-digit day, month and year, then hours, minutes, seconds and
            // the AM/PM marker, separated by dashes and one space. It contains no colon or slash,
            // so it is valid inside a Windows folder name. Runs started in different seconds get
            // separate root folders, and earlier output is never overwritten.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            // Collects one line per folder whose conversion threw. It stays empty when everything
            // succeeded, and ShowResult uses exactly that test.
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // CreateDirectory also creates every missing parent, so a single call makes both
                // the stamped root and its DOC child. The existence check only looks at the
                // stamped root.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "DOC" + "\\");

            }

            // par_dir already ends with a backslash, and later paths add another "\\" before
            // flder_to_save. The resulting double separator is accepted by the Windows path
            // functions used here.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "DOC" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For doc file conversion
                string tempPath = Path.GetTempPath();

                // The shared temp Html folder is deleted and recreated at the start of every entry
                // in global_var.path. As a result, the duplicate-name checks below only see HTML
                // files written for the current entry.
                if (Directory.Exists(tempPath + "Html" + "\\"))
                {
                    // The delete is recursive, so it also removes anything left in this folder by
                    // a previous run or by the RTF and XPS conversions, which use the same temp
                    // Html location.
                    Directory.Delete(tempPath + "Html" + "\\", true);
                }

                Directory.CreateDirectory(tempPath + "Html" + "\\");

                // From here on tempPath names the Html folder itself and ends with a separator, so
                // file names are appended to it directly.
                tempPath = tempPath + "Html" + "\\";

                //For taking path name only
                string curItm_name;
                // curItm_name only decides whether the entry is skipped. An entry containing a
                // colon is treated as a drive path and loses its first three characters: the drive
                // letter, the colon and the backslash.
                if (itm.Contains(":"))
                {
                    // Example: the bare drive root "C:\" becomes the empty string, and the test
                    // below skips it. "C:\Mail" becomes "Mail" and is processed.
                    curItm_name = itm.Remove(0, 3);

                    // When the rest of the path contains a fixed user-desktop segment, the first
                    // 18 characters are also removed. That count is the length of that segment
                    // plus its trailing backslash.
                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    // An entry without a colon, such as a relative path, is kept unchanged. Only
                    // an empty entry is skipped.
                    curItm_name = itm;
                }

                // Entries reduced to an empty string, which happens for a drive root, produce no
                // output folder and no error line.
                if (curItm_name != "")
                {

                    // The stop flag is read before any work on an entry. A stop requested while
                    // the previous folder was running therefore ends the outer loop, and the
                    // summary dialog and counter resets below still run.
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    // Splits on backslashes so the last element is the entry's own name. Example:
                    // "D:\mail\Inbox" gives "Inbox", which becomes flder_nme and, for a new
                    // subtree, the output folder name.
                    splt_of_path = itm.Split('\\');

                    // Message files for this entry. In file mode it is the single named file. In
                    // folder mode it is the top-level .msg files of the folder.
                    FileInfo[] dir_nme = null;
                    // Relative output folder below par_dir, possibly several levels deep such as
                    // Inbox\Work. It is computed once per entry and used for every message of that
                    // entry.
                    string flder_to_save = null;
                    // Per-entry message count. In folder mode it feeds item_count, so progress
                    // starts again at zero for each folder.
                    int counter = 0;

                    // One try block covers the whole entry. An exception on any message abandons
                    // the rest of that entry's messages, adds a line to failed, and lets the loop
                    // continue with the next entry.
                    try
                    {
                        // File mode. Example: itm "D:\mail\Inbox\a.msg" gives f_nm "\a.msg" and
                        // the folder "D:\mail\Inbox\". GetFiles then uses "a.msg" as its search
                        // pattern and returns just that file. Replace removes every occurrence of
                        // f_nm, not only the trailing one.
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            // In file mode the folder name shown in progress is the UI's selected
                            // node, not the name taken from the path.
                            global_var.flder_nme = global_var.Selected_Node;

                            // Every file entry goes into the same output folder, named after the
                            // selected node. Files that come from different source folders
                            // therefore end up side by side.
                            flder_to_save = global_var.Selected_Node;

                            // In file mode, the progress maximum is the number of path entries,
                            // because each entry adds exactly one message to file_count.
                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            // Folder mode. The trailing separator makes DirectoryInfo treat itm as
                            // a directory path.
                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // GetFiles with a pattern and no SearchOption lists only this
                            // directory, not its subdirectories. Nested folders are converted only
                            // when they appear as their own entries in global_var.path.
                            dir_nme = di.GetFiles("*.msg");

                            // The progress maximum is reset to this folder's message count, so the
                            // bar covers one folder at a time.
                            global_var.prgs_max = dir_nme.Count();

                            // counter is still 0 here, so progress restarts at zero when a new
                            // folder begins.
                            global_var.item_count = counter;

                            // Shows the folder's last path segment in the UI while its messages
                            // are converted.
                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Contains is a substring test. Example: with cur_dir "D:\mail\Inbox",
                            // the entry "D:\mail\Inbox\Work" is treated as nested. An unrelated
                            // path starts a new subtree and is saved under its own name only.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                // This entry becomes the new subtree root, and later nested
                                // entries are placed relative to it.
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                // Worked example: cur_dir "D:\mail\Inbox" splits into segments
                                // whose last one is "Inbox".
                                string[] lastFldr = cur_dir.Split('\\');
                                // Removing "\Inbox" from cur_dir leaves the parent "D:\mail".
                                // Replace removes every occurrence of that segment, so the result
                                // is only the parent when the segment appears once.
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                // Stripping "D:\mail\" from the entry "D:\mail\Inbox\Work\Sub"
                                // leaves "Inbox\Work\Sub". The source tree is thus rebuilt below
                                // par_dir, and the CreateDirectory call that follows makes every
                                // level.
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        //For doc file conversion
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        // Holds the current file's name. It is also copied to global_var.file_nme
                        // so the UI can show which message is being converted.
                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;
                        // srcfile and destfile are set by the naming branch chosen below and then
                        // read by the Word step. Both share one base name so the temp HTML and the
                        // .doc correspond.
                        System.IO.FileInfo srcfile = null;
                        System.IO.FileInfo destfile = null;
                        // Messages are processed in the order GetFiles returned them. The suffix
                        // numbers for duplicate names depend on that order.
                        foreach (var dirs in dir_nme)
                        {
                            // Stop is also checked before each message, so a stop request takes
                            // effect within one message rather than at the end of the folder.
                            if (global_var.stop)
                                break;

                            // While paused, the loop spins and calls DoEvents. That keeps the
                            // window responsive so another handler can clear pause or set stop.
                            // The loop uses CPU until then.
                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // When global_var.lic equals the first literal or "Expired",
                            // conversion of the current entry ends once item_count reaches 10. In
                            // folder mode item_count is the per-folder counter, so the limit
                            // applies per folder. In file mode it is file_count, so it applies to
                            // the whole run.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            // Receives the subject with every character that is unsafe for a file
                            // name removed. It is rebuilt for each message.
                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                // In file mode itm already is the message file, so it is loaded
                                // directly rather than combined with the name from dir_nme.
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                // In folder mode the message path is the folder plus the file name
                                // that GetFiles returned.
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }
                            
                            // These header values are read before the message is converted. They
                            // are printed at the top of the Word document, and the date is also
                            // used in name formats that include one.
                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;
                            String sbj = mail_msg.Subject;
                            MailAddressCollection to = mail_msg.To;

                            // A message without a sender gets a fixed placeholder address. The
                            // string converts implicitly to MailAddress, so the header text and
                            // the sender-based names below still have a value.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            // Only the text before the first "(" is used. Example: a subject of
                            // "Budget (final)" gives "Budget ", so a bracketed tail does not end
                            // up in the name. If Subject were null, this Split would throw and the
                            // whole folder would be recorded as failed.
                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                // Keeps ASCII letters, digits, period, underscore, space and
                                // hyphen, and drops everything else. Example: "Re: Q3/Q4 plan?"
                                // becomes "Re Q3Q4 plan". A subject made only of dropped
                                // characters gives an empty base name, so the file is called
                                // ".html" and the next one "(n).html".
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            string fname = itm_nme.Replace(".msg", "");
                            //Save as per users choice
                            if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + ".html"))
                                {
                                    // file_counter is not reset for each message. After "(1)" has
                                    // been used, the next duplicate in this folder tries "(2)"
                                    // first. Suffix numbers therefore keep rising within a folder
                                    // and can skip values for a given name.
                                    file_counter++;

                                    // The loop stops at the first free suffix. Example: if
                                    // "Plan.html" and "Plan(1).html" both exist and file_counter
                                    // was 0, it is first raised to 1, then to 2, and "Plan(2)" is
                                    // used.
                                    while (File.Exists(tempPath + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    // DefaultHtml writes the message as an HTML page. Word then
                                    // opens this temp file as the source of the .doc.
                                    mail_msg.Save(tempPath + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + "(" + file_counter + ")" + ".html");
                                    // The .doc takes the same suffix as the temp HTML. The
                                    // duplicate check looks only at temp files from this entry,
                                    // not at .doc files already in the output folder.
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".doc");
                                }
                                else
                                {
                                    // With no clash the plain sanitized subject is used for both
                                    // the temp HTML and the .doc.
                                    mail_msg.Save(tempPath + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + ".doc");

                                }

                                #endregion
                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // The date is appended straight after the subject with no
                                // separator. Example: subject "Plan " and a date in
                                // day-month-four-digit-year form give the base name "Plan "
                                // followed by that date, with dashes between its parts.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + sb_dt + ".html"))
                                {
                                    // The duplicate check covers the combined subject-and-date
                                    // name. Two messages with the same subject on different days
                                    // do not clash.
                                    file_counter++;
                                    while (File.Exists(tempPath + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".doc");


                                }

                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                // Year-first date in four-digit-year, month, day order, separated
                                // by dashes, so names sort by date within one sender and subject.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // Sender part of the name. When the sender text has the form
                                // Display <address>, fr_name becomes the address between the
                                // brackets. Otherwise the whole text is used.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    // Takes the piece after the first "<" and removes every ">" in
                                    // it. For the form Display <address> this leaves just the
                                    // address.
                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    // A sender without angle brackets is used as it stands.
                                    // fr_name is not passed through the character filter used for
                                    // the subject, so its characters go straight into the file
                                    // name.
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + ".html"))
                                {
                                    // In this format the name is sender, then subject, then date,
                                    // and the duplicate suffix follows the date.
                                    file_counter++;
                                    while (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".doc");


                                }

                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                // The D+F+S formats put the date first, then the sender, then the
                                // subject. Only the date pattern differs between the three
                                // variants.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");


                                }

                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                // Year-first date at the front of the name, so the files in a
                                // folder list in date order.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");


                                }

                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                // Month-first date pattern, month then day then four-digit year.
                                // Names built with it do not sort chronologically across years.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");


                                }

                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject, with no sender. Like the other formats, it
                                // checks for duplicates against the temp HTML folder.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".doc");


                                }

                                #endregion
                            }

                            #region progress
                            // Progress is counted as soon as the HTML exists, before Word runs. A
                            // message whose Word step fails is still counted.
                            if (global_var.Is_File == true)
                            {
                                // In file mode the run-wide file_count provides the progress
                                // value, because counter starts again with every entry.
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                            // A separate Word application is started for every message and quit
                            // after it. That keeps each document in its own process, at the cost
                            // of one start per message.
                            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

                            Microsoft.Office.Interop.Word.Document wordDoc = new Microsoft.Office.Interop.Word.Document();

                            try
                            {

                                // An empty document is added before the HTML is opened. The Open
                                // call below then replaces wordDoc, so only the opened HTML
                                // document is edited and saved.
                                wordDoc = wordApp.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                                // Keeps Word hidden while it converts the file.
                                wordApp.Visible = false;

                                // Word opens the temp HTML file written above, found through
                                // srcfile.
                                wordDoc = wordApp.Documents.Open(srcfile.FullName);

                                // Makes the opened document the active one, so ActiveWindow below
                                // refers to its window.
                                wordDoc.Activate();

                                try
                                {
                                    // Pictures in the HTML are linked to files beside it. The temp
                                    // Html folder is deleted when the next entry starts, so each
                                    // link is broken after the picture is stored in the document,
                                    // and the .doc keeps its images.
                                    foreach (Microsoft.Office.Interop.Word.InlineShape image in wordDoc.InlineShapes)
                                    {
                                        // Only inline shapes that have link information are
                                        // changed. Embedded shapes are left as they are.
                                        if (image.LinkFormat != null)
                                        {
                                            try
                                            {
                                                // The picture must be marked to be saved with the
                                                // document before the link is broken, so the image
                                                // data stays inside the document.
                                                image.LinkFormat.SavePictureWithDocument = true;
                                                // A picture that fails to convert is skipped. The
                                                // outer catch also ignores a failure while
                                                // enumerating the shapes, so the document is still
                                                // saved.
                                                image.LinkFormat.BreakLink();
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        }
                                    }
                                }
                                catch (Exception)
                                {

                                }
                                // The header is inserted as plain text at the very start of the
                                // content. Sender, date and recipients are converted with
                                // ToString, so the date follows the current culture's format.
                                wordDoc.Content.InsertBefore("From :" + frm + Environment.NewLine + "Sent :" + dt + Environment.NewLine + "To :" + to + Environment.NewLine + "Subject :" + sbj + Environment.NewLine + Environment.NewLine);
                                // Switches the window to print layout before saving, so the saved
                                // file records that view.
                                wordDoc.ActiveWindow.View.Type = Microsoft.Office.Interop.Word.WdViewType.wdPrintView;
                                // wdFormatDocument saves the binary Word format to destfile's
                                // path, next to the other outputs of this entry.
                                wordDoc.SaveAs(destfile.FullName, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument);
                                // Closes without saving again, because SaveAs has already written
                                // the file.
                                wordDoc.Close(false);
                                // Quitting ends the per-message Word process started above.
                                wordApp.Quit();

                            }
                            catch (Exception ex)
                            {
                                // If any Word step fails, the document and Word are closed and the
                                // message is skipped. The failure is not added to failed.
                                try
                                {
                                    wordDoc.Close(false);
                                    wordApp.Quit();
                                }
                                catch (Exception)
                                {

                                }
                            }

                            #endregion
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure on one message ends its whole entry. The line records the
                        // entry path and the exception message for ShowResult.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }



            #endregion

            // The summary dialog is shown only after all entries have been handled or a stop
            // occurred.
            ShowResult(failed);
            // Resets the shared progress so the UI starts at zero on the next run.
            global_var.item_count = 0;

            // Clearing file_count matters because the field is static. A later run in file mode
            // would otherwise start counting from this run's total.
            file_count = 0;

            // frm_close is set to false at the end of every normal run of each conversion method,
            // after the summary dialog.
            global_var.frm_close = false;
        }
        #endregion

        #region for EML
        /// <summary>
        /// Saves each message as an .eml file directly in the output tree, with no temp folder
        /// involved. Duplicate names are therefore checked against files already written to the
        /// output folder, and unlike the Word-based conversions this method also supports the
        /// "Original" name format.
        /// </summary>
        public static void EML_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // As in every method here, the license is applied before the first MailMessage.Load.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            // Same timestamp pattern as the other conversions. An EML run and a DOC run started in
            // different seconds produce separate root folders.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its EML child in one call.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "EML" + "\\");

            }

            // Root of this run's EML output. Every message is written to par_dir plus
            // flder_to_save.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "EML" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Entries that are a bare drive root are reduced to an empty name here, and the
                // test below skips them.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {



                    // A stop between entries ends the run before this entry's output folder is
                    // created.
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // Exceptions thrown here skip the rest of this entry and are listed in the
                    // summary.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            // In file mode every file goes to the folder named by the selected
                            // node.
                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Only top-level .msg files are listed. Subfolders need their own
                            // entries in global_var.path.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Entries nested under cur_dir get a relative output path, so EML
                            // output rebuilds the same tree as the other conversions.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                // Example: with cur_dir "D:\mail\Inbox", the entry
                                // "D:\mail\Inbox\Old" gives the output folder "Inbox\Old".
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the nested output folder, including any missing parents, before
                        // the first .eml is written.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // One .eml is written per message, and the duplicate suffix counter
                        // continues across the whole folder.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // Same trial cut-off as the other methods: with either license marker,
                            // processing of the entry ends at ten counted items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;

                            // The placeholder sender keeps the sender-based formats working for
                            // messages that have no From address.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }

                            // Only the subject text before the first "(" feeds the name.
                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            // fname is the source file name without ".msg". Example: "Meeting.msg"
                            // gives "Meeting". It is used only by the "Original" format.
                            string fname = itm_nme.Replace(".msg", "");
                            //Save as per users choice
                            if (global_var.name_format == "Original")
                            {
                                #region For Original
                                // Original format: the output keeps the source file's base name.
                                // The existence check is made against the output folder itself, so
                                // files from an earlier entry that maps to the same folder are
                                // also avoided.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + ".eml"))
                                {
                                    // Example: if "Meeting.eml" exists and file_counter is 0,
                                    // "Meeting(1).eml" is tried next.
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    // DefaultEml writes the message in MIME form under the
                                    // suffixed name.
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                // Subject format: the sanitized subject is the whole base name.
                                // Messages with the same subject in one folder get "(n)" suffixes.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date appended after the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // The sender address is extracted the same way as in the
                                // Word-based conversions: the text between "<" and ">" when
                                // present, otherwise the whole sender text.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                // The name is sender, subject, then date. The duplicate check uses
                                // exactly that name before any suffix is added.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                string fr_name;

                                // Day-first date placed at the front of the name, followed by
                                // sender and subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                string fr_name;

                                // Year-first date at the front, so a folder's files list
                                // chronologically.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                string fr_name;

                                // Month-first date at the front.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject. Like every format here, it saves straight
                                // into the output folder.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".eml", Aspose.Email.SaveOptions.DefaultEml);
                                    
                                }
                                #endregion
                            }

                            #region progress
                            // Progress moves forward only after the .eml has been saved. If Save
                            // throws, the message is not counted, and the entry's catch records
                            // the failure.
                            if (global_var.Is_File)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            { 
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // The entry path and the exception text are added to the summary, and the
                        // next entry continues.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Shows either the list of failed folders or the success message.
            ShowResult(failed);
            global_var.item_count = 0;

            // file_count is static, so it has to be cleared here for the next file-mode run.
            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for EMLx
        /// <summary>
        /// Same folder walk and naming rules as EML_Conversion, but the files get the .emlx
        /// extension. The message content is written with the same DefaultEml save options as in
        /// EML_Conversion; only the extension differs.
        /// </summary>
        public static void EMLx_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is applied before any message is loaded in this run.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // The root for this format has an EMLx child folder, kept separate from other
                // formats' output in the same stamped root.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "EMLx" + "\\");

            }

            // Base path for all .emlx output of this run.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "EMLx" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Path entries are screened in the same way as in the other methods; only entries
                // that reduce to an empty name are skipped.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // Each entry has its own try, so one unreadable folder does not stop the
                    // others.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Lists the folder's .msg files without descending into subfolders.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Tracks the subtree root so that nested entries keep their relative
                            // layout in the output.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Ensures the output folder and all its parents exist before any .emlx is
                        // saved.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // Each message produces one .emlx file in flder_to_save.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // In trial mode, processing of this entry stops at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;

                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }

                            // The subject up to its first "(" is the source of the sanitized name.
                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            // Base name of the source file, used by the "Original" format. Only
                            // the lowercase ".msg" text is removed.
                            string fname = itm_nme.Replace(".msg", "");

                            //Save as per users choice
                            if (global_var.name_format == "Original")
                            {
                                #region For Original
                                // The duplicate check for the Original format is made against
                                // existing .emlx files in the output folder.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    // Saved with the EML options under the .emlx extension, with
                                    // the chosen suffix.
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                // Subject-only names are checked against .emlx files, so .eml
                                // output in other runs' folders never clashes with them.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date appended to the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // Sender address taken from between the angle brackets when
                                // present.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                string fr_name;

                                // Day-first date prefix for the date-sender-subject format.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                string fr_name;

                                // Year-first prefix, which gives chronological order in a
                                // directory listing.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                string fr_name;

                                // Month-first prefix.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }

                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date-then-subject name with no sender.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".emlx"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".emlx"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".emlx", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                #endregion
                            }

                            #region progress
                            // In file mode the run-wide count advances; in folder mode the
                            // per-folder count does.
                            if (global_var.Is_File)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the failed entry and moves on to the next one.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Final report, followed by the same resets as the other conversions.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for HTML
        /// <summary>
        /// Writes one .html file per message with Aspose's HTML saver, directly into the output
        /// tree. The sender, recipients and the other header fields are written by the saver
        /// itself, through the format options set below.
        /// </summary>
        public static void HTML_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license must be set before the message loads that follow.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root together with its HTML child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "HTML" + "\\");

            }

            // Base path for the HTML output of this run.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "HTML" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Drive-root entries become empty here and are skipped below.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    string flder_to_save = null;
                    FileInfo[] dir_nme = null;
                    int counter = 0;

                    // A failure on any message ends this entry and adds it to the summary.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Only the folder's own .msg files are listed; subfolders must be
                            // separate path entries.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Entries nested under cur_dir are mapped to relative output folders.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the destination folder chain for this entry.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // One HTML file is written per message. file_counter continues across the
                        // folder, so duplicate suffixes keep rising.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }

                            // Trial limit: the entry stops once item_count reaches ten.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            // These values are read from the loaded message before the null sender
                            // is replaced further down.
                            string mailSubject = mail_msg.Subject;
                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;
                            MailAddressCollection to = mail_msg.To;

                            MailAddress frmNm = mail_msg.From;

                            // HtmlBody holds the HTML version of the message body, and Body holds
                            // the plain-text version.
                            string htmlContent = mail_msg.HtmlBody;
                            string bodyText = mail_msg.Body;

                            //Change header as per Outlook
                            var htmlheader = "<span class='headerLineTitle'><b>From :</b></span><span class='headerLineText'>" + frmNm + " &lt;" + frmNm + "&gt;</span><br/><span class='headerLineTitle'><b>Sent :</b></span><span class='headerLineText'>" + dt.ToString() + "</span><br/><span class='headerLineTitle'><b>To :</b></span><span class='headerLineText'>" + to + " &lt;" + to + "&gt;</span><br/><span class='headerLineTitle'><b>Subject :</b></span><span class='headerLineText'>&quot;" + mailSubject + "&quot</span><br/><br/><br><center></center><br><hr>" + htmlContent;
                            // The output is written by the Aspose HTML saver with these options.
                            Aspose.Email.HtmlSaveOptions htmlOptions = new Aspose.Email.HtmlSaveOptions();
                            // WriteHeader adds the message header block to the page, and
                            // WriteCompleteEmailAddress shows addresses in full rather than only
                            // display names.
                            htmlOptions.HtmlFormatOptions = HtmlFormatOptions.WriteHeader | HtmlFormatOptions.WriteCompleteEmailAddress;

                            // Here the placeholder is applied after the values above were
                            // captured. It only affects the sender-based file names.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            // Name source: the subject text before the first "(".
                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            // Source base name, used by the Original format. Example: "Report.msg"
                            // gives "Report".
                            string fname = itm_nme.Replace(".msg", "");
                            //Save as per users choice

                            if (global_var.name_format == "Original")
                            {
                                #region For Original
                                // Original format checks for an existing .html with the source
                                // base name in the output folder.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    // Saves with the header options under the first free suffixed
                                    // name.
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + ".html", htmlOptions);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                // Subject format, checked against existing .html files in this
                                // output folder.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + ".html", htmlOptions);

                                }
                                #endregion

                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date after the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".html", htmlOptions);

                                }
                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // The address part of the sender is extracted for the name.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".html", htmlOptions);

                                }
                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                string fr_name;

                                // Date first in day-month-year order, then sender and subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".html", htmlOptions);

                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                string fr_name;

                                // Year-first date prefix.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".html", htmlOptions);

                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                string fr_name;

                                // Month-first date prefix.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".html", htmlOptions);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".html", htmlOptions);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".html", htmlOptions);

                                }
                                #endregion
                            }

                            #region progress


                            // The progress count advances only after the save has succeeded.
                            if (global_var.Is_File)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Lists the entry and its exception for the summary dialog.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Report, then reset the shared progress state.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for MBOX
        /// <summary>
        /// Appends every message of a folder to one mbox file named after the output folder, using
        /// the mboxrd writer. A writer stays open while its folder is processed and is disposed
        /// when the next folder opens a new file, or at the end of the run.
        /// </summary>
        public static void MBOX_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is set before any message is loaded or written.
            license.SetLicense("Aspose.Email.lic");
            
            string cur_dir = null;
            string par_dir = null;
            // The current mbox writer, declared outside the entry loop so it can stay open across
            // statements and be disposed at the end. It remains null until a folder with at least
            // one message is reached.
            MboxStorageWriter st_msgs = null;

            // Timestamp for the root folder name, in the same pattern as the other methods.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its MBOX child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "MBOX" + "\\");

            }

            // Base path under which the .mbox files are placed.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "MBOX" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Entries that reduce to an empty name are skipped, as in the other methods.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // A failure while opening or writing ends this entry and adds it to the
                    // summary.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Top-level .msg files of the folder are the messages appended to this
                            // folder's mbox.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Nested entries under cur_dir get a relative name such as
                            // "Inbox\Work".
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // The directory is needed even though no files are written inside it for
                        // this entry. A nested entry's mbox path, such as "Inbox\Work.mbox", lies
                        // inside the parent entry's directory.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        // A writer is opened only for a folder that contains messages, so empty
                        // folders get no .mbox file.
                        if (dir_nme.Count() > 0)
                        {
                            // A new writer is created only when no .mbox file of that name exists
                            // yet.
                            if (!File.Exists(par_dir + "\\" + flder_to_save + ".mbox") == true)
                            {
                                // The previous folder's writer is disposed before the new one
                                // replaces it, so its file is finished and released.
                                if (st_msgs != null)
                                    st_msgs.Dispose();

                                // Example: output folder "Inbox\Work" gives "Inbox\Work.mbox"
                                // under par_dir. The false argument is passed to the writer's
                                // constructor.
                                st_msgs = new MboxrdStorageWriter(par_dir + "\\" + flder_to_save + ".mbox", false);
                            }
                            
                        }
                        string itm_nme = "";

                        // Every message of the folder is appended in GetFiles order to the writer
                        // that is currently open.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }

                            // In trial mode, appending stops at ten counted items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                // In file mode itm is itself the message file.
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                // Folder mode builds the message path from the folder and the file
                                // name.
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }
                            //Write message to the mbox file
                            st_msgs.WriteMessage(mail_msg);

                            #region progress


                            // The progress count advances after the message has been appended.
                            if (global_var.Is_File)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the folder whose messages could not all be written.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Disposes the last writer once, after all entries, so the final mbox file is
            // completed and closed.
            if (st_msgs != null)
                st_msgs.Dispose();

            // Report, then reset the progress state.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for MHT
        /// <summary>
        /// Saves each message as an MHT file, a single-file web archive, with the Aspose header
        /// block included. The output tree and the name formats match the HTML conversion,
        /// including the Original format.
        /// </summary>
        public static void MHT_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license must be in place before the loads below.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its MHT child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "MHT" + "\\");

            }

            // Base path for this run's .mht files.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "MHT" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Drive-root entries are screened out in the same way as elsewhere.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    string flder_to_save = null;
                    FileInfo[] dir_nme = null;
                    int counter = 0;

                    // Any failure ends this entry's loop and is recorded.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Lists this folder's .msg files without descending into subfolders.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Relative output folders for nested entries under cur_dir.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the output folder chain for the entry.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // One MHT file per message.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }

                            // The trial limit ends the entry at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            // Fresh options are created for each message.
                            Aspose.Email.MhtSaveOptions options = new MhtSaveOptions();
                            // WriteHeader puts the message header block into the MHT output.
                            options.MhtFormatOptions = MhtFormatOptions.WriteHeader;

                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;

                            // The placeholder sender keeps the sender-based names defined.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            // Subject text before the first "(" becomes the name source.
                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            // Source file base name for the Original format.
                            string fname = itm_nme.Replace(".msg", "");
                            //Save as per users choice
                            if (global_var.name_format == "Original")
                            {
                                #region For Original
                                // The Original format checks the output folder for an existing
                                // .mht with the same base name.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + ".mht", options);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                // Subject-only name, with suffixes added for repeated subjects.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + ".mht", options);

                                }
                                #endregion

                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date after the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".mht", options);

                                }
                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // Sender address extracted from between the brackets when present.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".mht", options);

                                }
                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                string fr_name;

                                // Day-first date prefix.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".mht", options);

                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                string fr_name;

                                // Year-first date prefix.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".mht", options);

                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                string fr_name;

                                // Month-first date prefix.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".mht", options);

                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".mht"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".mht"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".mht", options);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".mht", options);

                                }
                                #endregion
                            }

                            #region progress


                            // Progress advances after each saved file.
                            if (global_var.Is_File)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the failed entry for the summary.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for NSF
        /// <summary>
        /// Imports messages into Domino databases through the Domino COM classes. It opens a mail
        /// template, creates one or more .nsf files from it, and for each message builds a MIME
        /// document holding the HTML body and the attachments. Each document is filed into a folder
        /// chosen from the source path, and when splitting is on, a new database is started
        /// whenever the current file reaches the size limit.
        /// </summary>
        public static void NSF_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The Aspose license must be set before messages are loaded and saved as HTML.
            license.SetLicense("Aspose.Email.lic");


            //Create temp path for html save
            string appPath = System.IO.Path.GetTempPath();

            // This local hides the static embd field, so this method's temp HTML and attachment
            // files never mix with PDF_Conversion's folder.
            string embd = "";

            // The HTML_File folder under the temp path stages each message's HTML body and its
            // attachments before they are streamed into Domino.
            if (!Directory.Exists(appPath + "\\HTML_File"))
            {
                Directory.CreateDirectory(appPath + "\\HTML_File");
            }
            else
            {
                // When the folder already exists it is cleared of earlier files, but files whose
                // path contains ".nsf" are kept.
                var files = new DirectoryInfo(appPath + "\\HTML_File" + "\\");

                var v = files.GetFiles();

                foreach (FileInfo f in v)
                {
                    if (!f.FullName.Contains(".nsf"))
                    {
                        // A file that cannot be deleted, for example because it is in use, is
                        // skipped so the run can go on.
                        try
                        {
                            f.Delete();
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }
            }

            // Staging path with a trailing separator. File names are appended directly to it.
            embd = appPath + "\\HTML_File" + "\\";

            Domino.NotesSession session = new Domino.NotesSession();
            // Initializes the Domino session with an empty password argument.
            session.Initialize("");

            Domino.NotesDbDirectory db_dir = null;
            Domino.NotesDatabase db_nsf = null;
            Domino.NotesRichTextItem attachmentBody = null;
            Domino.NotesMIMEHeader mimeheader = null;
            Domino.NotesMIMEEntity mimebody = null;
            Domino.NotesStream stream = null;
            Domino.NotesEmbeddedObject obj = null;

            Domino.NotesDatabase db = null;

            // An empty server name asks for the local database directory.
            db_dir = session.GetDbDirectory("");
            try
            {
                // Mail templates are tried in the order listed, and the first one that opens
                // becomes db. Every new .nsf below is created from this template.
                db = db_dir.OpenDatabase("mail9.ntf", true);
            }
            catch (Exception ex)
            {
                try
                {
                    db = db_dir.OpenDatabase("mail85.ntf", true);
                }
                catch (Exception ex2)
                {
                    try
                    {
                        db = db_dir.OpenDatabase("mail8.ntf", true);
                    }
                    catch (Exception ex3)
                    {
                        try
                        {
                            db = db_dir.OpenDatabase("mail7.ntf", true);
                        }
                        catch (Exception ex4)
                        {
                            try
                            {
                                db = db_dir.OpenDatabase("mail65.ntf", true);
                            }
                            catch (Exception ex5)
                            {
                                try
                                {
                                    db = db_dir.OpenDatabase("mail6.ntf", true);
                                }
                                catch (Exception ex6)
                                {
                                    try
                                    {
                                        db = db_dir.OpenDatabase("mail5.ntf", true);
                                    }
                                    catch (Exception ex7)
                                    {
                                        try
                                        {
                                            db = db_dir.OpenDatabase("mail45.ntf", true);
                                        }
                                        catch (Exception ex8)
                                        {
                                            try
                                            {
                                                db = db_dir.OpenDatabase("mail4.ntf", true);
                                            }
                                            catch (Exception ex9)
                                            {
                                                // When no listed template opens, the user is told
                                                // and the method returns. No output folder has been
                                                // created at this point, and ShowResult is not
                                                // called.
                                                MessageBox.Show("Lotus Notes is not properly configured or installed !!", "BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                // frm_close is still set to false on this early
                                                // exit, just as at the normal end.
                                                global_var.frm_close = false;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }




            string par_dir = null;


            // Root folder timestamp in the same pattern as the other conversions.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its NSF child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "NSF" + "\\");

            }

            // Base path for the .nsf files.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "NSF" + "\\";

            // Base name of the database currently being filled. The size test and the split naming
            // use it.
            string folderName = null;

            // Without separate_file, a single database named "NSF_" plus a year-first,
            // underscore-separated timestamp receives every folder.
            if (!global_var.separate_file)
            {
                folderName = "NSF_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");

                // Creates the new database from the template; the arguments after the path are
                // passed to CreateFromTemplate as given.
                db_nsf = db.CreateFromTemplate("", par_dir + "\\" + folderName + ".nsf", true, 0);

                // Sets the title of the new database.
                db_nsf.Title = "BelvoTo";

                //Provide access to read
                db_nsf.GrantAccess("Default", Domino.ACLLEVEL.ACLLEVEL_READER);

                // The database is reopened through the directory by its full path, and db_nsf then
                // refers to that handle for document creation.
                db_nsf = db_dir.OpenDatabase(par_dir + "\\" + folderName + ".nsf", true);
            }


            // Suffix for the next split database, starting at 1.
            int counterSplit = 1;
            // Remembers the top folder of the current subtree, in the same way cur_dir does in the
            // other methods.
            string filesave = null;

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Drive-root entries are skipped as in the other methods.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string flder_to_save = null;
                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string splitFolder = null;
                    int counter = 0;

                    // A failure while opening, creating or filing a document ends this entry's
                    // messages and is recorded.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);


                            // In file mode the progress folder name comes from the selected node.
                            global_var.flder_nme = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Only the folder's own .msg files are imported for this entry.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            global_var.item_count = counter;

                            global_var.prgs_max = dir_nme.Count();

                        }

                        // A new subtree starts when filesave is unset or does not occur inside
                        // this entry's path.
                        if (filesave == null || !itm.Contains(filesave))
                        {
                            if (global_var.Is_File == true)
                            {
                                string f_nm = itm.Substring(itm.LastIndexOf("\\"));
                                // In file mode filesave becomes the file's folder, and splitFolder
                                // is that folder's last segment.
                                filesave = itm.Replace(f_nm, "");

                                splitFolder = filesave.Substring(filesave.LastIndexOf("\\") + 1);
                            }
                            else
                            {
                                // In folder mode the entry itself is the subtree root, and
                                // splitFolder is its last segment.
                                filesave = itm;

                                splitFolder = splt_of_path[splt_of_path.Length - 1];
                            }

                            // With separate_file, each subtree root gets its own database, named
                            // after that root.
                            if (global_var.separate_file)
                            {
                                // A new database is created only if no .nsf of that name exists
                                // yet.
                                if (!File.Exists(par_dir + "\\" + splitFolder + ".nsf"))
                                {
                                    db_nsf = db.CreateFromTemplate("", par_dir + "\\" + splitFolder + ".nsf", true, 0);

                                    db_nsf.Title = "BelvoTo";

                                    //Provide access to read
                                    db_nsf.GrantAccess("Default", Domino.ACLLEVEL.ACLLEVEL_READER);

                                    db_nsf = db_dir.OpenDatabase(par_dir + "\\" + splitFolder + ".nsf", true);
                                    // folderName follows the new database so that the size test
                                    // measures this file.
                                    folderName = splitFolder;
                                }
                            }
                        }
                        else
                        {
                            if (global_var.Is_File == true)
                            {
                                // In file mode, entries within the same subtree use the selected
                                // node as their folder name.
                                splitFolder = global_var.Selected_Node;
                            }
                            else
                            {
                                string[] lastFldr = filesave.Split('\\');
                                string searchPath = filesave.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                // Example: filesave "D:\mail\Inbox" and the entry
                                // "D:\mail\Inbox\Work\Sub" give splitFolder "Inbox\Work\Sub".
                                splitFolder = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        string[] fldr = null;

                        // The relative path is split so that top-level names can be mapped to
                        // folder names inside the database.
                        fldr = splitFolder.Split('\\');

                        // A single segment means a top-level folder. Its name decides which Domino
                        // folder receives the documents.
                        if (fldr.Length == 1)
                        {
                            // Names containing "Sent" or "Archive" are used unchanged as the
                            // folder name.
                            if (fldr[0].Contains("Sent") || fldr[0].Contains("Archive"))
                            {
                                flder_to_save = fldr[0];
                            }
                            else if (fldr[0].Contains("Drafts"))
                            {
                                // A name containing "Drafts" gets "1" appended, so "Drafts"
                                // becomes "Drafts1".
                                flder_to_save = fldr[0] + "1";
                            }
                            else if (fldr[0].Contains("Inbox") || fldr[0].Contains("JunkMail") || fldr[0].Contains("Trash"))
                            {
                                // Names containing "Inbox", "JunkMail" or "Trash" are written as
                                // "($" plus the name plus ")". Example: "Inbox" becomes
                                // "($Inbox)".
                                flder_to_save = "($" + fldr[0] + ")";
                            }
                            else
                            {
                                if (global_var.separate_file)
                                {
                                    // Any other top-level name goes to a folder called "Mails"
                                    // when each subtree has its own database.
                                    flder_to_save = "Mails";
                                }
                                else
                                {
                                    // With one shared database, other top-level names use the
                                    // folder name shown in progress.
                                    flder_to_save = global_var.flder_nme;
                                }

                            }

                        }
                        else
                        {
                            // For nested paths the first segment is dropped and the rest is joined
                            // with backslashes. Example: "Inbox\Work\Sub" becomes "Work\Sub".
                            flder_to_save = fldr[1];

                            for (int i = 2; i <= fldr.Length - 1; i++)
                            {
                                flder_to_save = flder_to_save + "\\" + fldr[i];
                            }
                        }

                        string itm_nme = "";

                        // Each message becomes one Domino document in db_nsf.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }

                            // Trial limit: the entry stops after ten counted items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                // In file mode the entry is the message file itself.
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            // Get the Body of source mail message
                            mail_msg.Save(embd + dirs.Name.Replace(".msg", "") + ".html");


                            // Creates a new document in whichever database is current, which may
                            // be a split file.
                            Domino.NotesDocument doc = db_nsf.CreateDocument();

                            // The body is stored as a MIME entity named "Body", with the headers
                            // added below.
                            mimebody = doc.CreateMIMEEntity("Body");

                            mimeheader = mimebody.CreateHeader("Subject");

                            // The Subject header takes the message subject as it is; it is not
                            // filtered like the file names in other methods.
                            mimeheader.SetHeaderVal(mail_msg.Subject);

                            mimeheader = mimebody.CreateHeader("SendTo");

                            // Recipients are written as the ToString form of the To collection.
                            mimeheader.SetHeaderVal(mail_msg.To.ToString());

                            mimeheader = mimebody.CreateHeader("From");

                            // The sender's ToString form is written. The null-sender placeholder
                            // used elsewhere is not applied in this method.
                            mimeheader.SetHeaderVal(mail_msg.From.ToString());

                            // PostedDate takes the message's own date rather than the import time.
                            doc.ReplaceItemValue("PostedDate", mail_msg.Date);

                            stream = session.CreateStream();

                            // Opens the HTML file saved above for this message, so the stream
                            // reads that file's contents.
                            stream.Open(embd + dirs.Name.Replace(".msg", "") + ".html", "");

                            // Zero is cast to the encoding enum and passed unchanged to
                            // SetContentFromText.
                            Domino.MIME_ENCODING encoding = 0;

                            // The HTML file's text becomes the body content, declared as HTML in
                            // UTF-8.
                            mimebody.SetContentFromText
                                (stream, "text/HTML;charset=UTF-8", encoding);

                            // The stream is closed once the content is set, so the same path can
                            // be used again for a later message.
                            stream.Close();

                            // ConvertMime is set on the session after the MIME body has been
                            // built.
                            session.ConvertMime = true;

                            // Attachments go into a separate rich-text item called "Attachment",
                            // not into the MIME body.
                            attachmentBody = doc.CreateRichTextItem("Attachment");

                            #region Attachheaders
                            // Each attachment is first saved to the temp folder under its cleaned
                            // file name, then embedded from that path.
                            foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                            {
                                //save all attachments at attacment path
                                attach.Save(embd + AttachmentFileName(attach));

                                // EMBED_ATTACHMENT embeds a copy of the file. The final argument
                                // names the embedded object.
                                obj = attachmentBody.EmbedObject
                                (Domino.EMBED_TYPE.EMBED_ATTACHMENT, "", embd +
                                AttachmentFileName(attach), "Attachment");
                            }
                            #endregion

                            //Save the document
                            doc.Save(true, true, false);

                            // Files the saved document into flder_to_save. The true argument lets
                            // Domino create that folder if it is missing.
                            doc.PutInFolder(flder_to_save, true);

                            // For a top-level folder whose name contains "Trash" and no backslash,
                            // the document is removed right after filing.
                            if (flder_to_save.Contains("Trash") && !flder_to_save.Contains("\\"))
                            {
                                doc.Remove(false);
                            }

                            // When splitting is on, the database size is checked after every
                            // message.
                            if (global_var.split)
                            {
                                double splSze = 0;

                                // Measures the file that is being filled now, par_dir plus
                                // folderName plus ".nsf".
                                System.IO.FileInfo fi = new System.IO.FileInfo(par_dir + "\\" + folderName + ".nsf");

                                if (global_var.split_size.Contains("MB"))
                                {
                                    // The setting is text such as "500 MB": the " MB" part is
                                    // removed and the number is scaled by 1024 twice. Example:
                                    // "500 MB" gives 524,288,000 bytes.
                                    splSze = Convert.ToDouble(global_var.split_size.Replace(" MB", "")) * 1024 * 1024;
                                }
                                else if (global_var.split_size.Contains("GB"))
                                {
                                    // A setting such as "2 GB" becomes 2 times 1024 to the third
                                    // power, 2,147,483,648 bytes. A setting with neither unit
                                    // leaves the limit at 0, so a new database would start after
                                    // every message.
                                    splSze = Convert.ToDouble(global_var.split_size.Replace(" GB", "")) * 1024 * 1024 * 1024;
                                }

                                // Once the current file reaches the limit, the next messages go
                                // into a new database.
                                if (fi.Length >= splSze)
                                {
                                    // Example: base "NSF_x" with counterSplit 1 creates
                                    // "NSF_x1.nsf".
                                    db_nsf = db.CreateFromTemplate("", par_dir + "\\" + folderName + counterSplit + ".nsf", true, 0);

                                    db_nsf.Title = "BelvoTo";

                                    //Provide access to read
                                    db_nsf.GrantAccess("Default", Domino.ACLLEVEL.ACLLEVEL_READER);

                                    db_nsf = db_dir.OpenDatabase(par_dir + "\\" + folderName + counterSplit + ".nsf", true);

                                    // folderName keeps the grown name, so the next split appends
                                    // again. "NSF_x1" becomes "NSF_x12" when counterSplit is 2.
                                    folderName = folderName + counterSplit;

                                    // Advances the suffix for the next split.
                                    counterSplit++;


                                }
                            }

                            // In file mode, progress comes from the run-wide file_count.
                            if (global_var.Is_File == true)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }
                            // Processes pending window messages after each document so the UI
                            // keeps updating during long imports.
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the entry path with the exception text for the summary.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }

            #endregion

            // Report, then reset the shared state.
            ShowResult(failed);
            global_var.item_count = 0;
            file_count = 0;
            global_var.frm_close = false;
        }

        #endregion

        #region for OFFICE_365


        /// <summary>
        /// Uploads messages into the mailbox behind global_var.client. For each top-level source
        /// folder it creates a folder under the mailbox root with the same name, finds it again by
        /// listing the root's subfolders, appends every message to it, and then recurses into
        /// selected subfolders through child_node_office. No local output folder is created.
        /// </summary>
        public static void OFFICE_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license must be in place before messages are loaded for upload.
            license.SetLicense("Aspose.Email.lic");

            // Set only in folder mode. Entries whose path contains it are skipped here, because
            // child_node_office reaches them from their parent.
            string cur_dir = null;
            // Collects one line per entry that failed during upload.
            string failed = "";
            foreach (var itm in global_var.path)
            {

                //For taking path name only
                string curItm_name;
                // Drive-root entries become empty and are skipped, as in the other methods.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }
                if (curItm_name != "")
                {
                    // A stop request ends the loop before the next entry starts.
                    if (global_var.stop)
                        break;

                    string f_nm = null;

                    // In file mode the file name is removed from curItm_name, so its last segment
                    // below is the parent folder's name.
                    if (global_var.Is_File)
                    {
                        //Get saved File Name
                        f_nm = curItm_name.Substring(curItm_name.LastIndexOf("\\"));

                        //Get Folder name from conficted path of saved file
                        curItm_name = curItm_name.Replace(f_nm, "");
                    }

                    string[] splt_of_path = null;
                    // The last segment names the mailbox folder. Example: "mail\Inbox" gives
                    // "Inbox".
                    splt_of_path = curItm_name.Split('\\');
                    FileInfo[] dir_nme = null;

                    string itm_nme = "";
                    int counter = 0;


                    // Only entries that start a new subtree are handled here. Nested ones are
                    // uploaded during the recursion from their parent entry.
                    if (cur_dir == null || !itm.Contains(cur_dir))
                    {

                        // One try covers creating the folder, listing it and uploading; an
                        // exception skips the rest of this entry.
                        try
                        {
                            ExchangeFolderInfoCollection folders;

                            if (global_var.Is_File == true)
                            {
                                // File mode: the folder part of itm is listed, with the file name
                                // used as the search pattern.
                                DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                                //Remove leading backslash from saved file
                                f_nm = f_nm.Remove(0, 1);

                                //Get all saved files
                                dir_nme = Di.GetFiles(f_nm);

                                // In file mode the progress maximum is the number of path entries.
                                global_var.prgs_max = global_var.path.Count();
                            }
                            else
                            {
                                // Marks this folder as the root of the current subtree.
                                cur_dir = itm;

                                DirectoryInfo di = new DirectoryInfo(itm + "\\");

                                // Only top-level messages of this folder; subfolders are handled
                                // by child_node_office.
                                dir_nme = di.GetFiles("*.msg");

                                global_var.item_count = counter;

                                global_var.prgs_max = dir_nme.Count();
                            }

                            // Shows the target folder's name in progress.
                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            try
                            {
                                // Attempts to create the folder under the mailbox root; any
                                // exception, for example one thrown when the folder already
                                // exists, is ignored.
                                global_var.client.CreateFolder(global_var.client.MailboxInfo.RootUri, splt_of_path[splt_of_path.Length - 1]);
                            }
                            catch (Exception ex)
                            {

                            }

                            // Lists the root's subfolders so the target folder can be found by its
                            // display name.
                            folders = global_var.client.ListSubFolders(global_var.client.MailboxInfo.RootUri);

                            foreach (ExchangeFolderInfo d in folders)
                            {
                                // Every root folder whose display name equals the segment receives
                                // the messages, not only the first match.
                                if (d.DisplayName == splt_of_path[splt_of_path.Length - 1])
                                {
                                    if (dir_nme != null)
                                    {
                                        // Messages are uploaded one by one in GetFiles order.
                                        foreach (var dirs in dir_nme)
                                        {
                                            if (global_var.stop)
                                                break;

                                            // Paused uploads wait in a DoEvents loop until the
                                            // flag is cleared.
                                            while (global_var.pause == true)
                                            {
                                                Application.DoEvents();
                                            }

                                            // Trial mode stops the upload after ten counted items.
                                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                                            {
                                                if (global_var.item_count < 10) { }
                                                else
                                                {
                                                    break;
                                                }
                                            }

                                            itm_nme = dirs.Name;

                                            //For global variable
                                            global_var.file_nme = itm_nme;
                                            Aspose.Email.MailMessage mail_msg = null;

                                            //Load saved message in mail message
                                            if (global_var.Is_File == true)
                                            {
                                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                                            }
                                            else
                                            {
                                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                                            }
                                            // Appends the message to the matched folder through
                                            // that folder's URI.
                                            global_var.client.AppendMessage(d.Uri, mail_msg);
                                            // In file mode, progress comes from the run-wide
                                            // file_count.
                                            if (global_var.Is_File == true)
                                            {
                                                file_count = file_count + 1;
                                                global_var.item_count = file_count;
                                            }
                                            else
                                            {
                                                counter = counter + 1;
                                                global_var.item_count = counter;
                                            }
                                            // Processes pending window messages after each upload
                                            // so the UI can show progress and accept pause or
                                            // stop.
                                            Application.DoEvents();
                                        }
                                    }
                                    else
                                    {
                                        // With no file list, progress is cleared for this folder.
                                        global_var.prgs_max = 0;

                                        global_var.item_count = 0;
                                    }

                                    // Subfolders are only followed in folder mode.
                                    if (global_var.Is_File == false)
                                    {
                                        //For Subfolder
                                        //For nested folder
                                        //create sub folder object
                                        DirectoryInfo indv_dir = new DirectoryInfo(itm + "\\");

                                        //createing a tree structure nd seperate in folder in nested loop to support
                                        DirectoryInfo[] sub_dirs = indv_dir.GetDirectories();
                                        if (sub_dirs.Count() > 0)
                                        {
                                            // Recurses with the matched mailbox folder as the
                                            // parent, so the folder tree is rebuilt under it.
                                            child_node_office(sub_dirs, d);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Records the entry and its error for the summary.
                            failed += Environment.NewLine + itm + ": " + ex.Message;
                        }
                    }
                }
            }

            // Report, then reset the progress state.
            ShowResult(failed);
            global_var.item_count = 0;
            file_count = 0;
            global_var.frm_close = false;
        }


        #region Child_Node_O365

        /// <summary>
        /// Recursive helper for OFFICE_Conversion. A subdirectory is uploaded only when its full
        /// path appears exactly in global_var.path, so only folders the user selected are copied.
        /// Each one becomes a child of root_flder in the mailbox, gets its messages appended, and
        /// passes its own subdirectories to the next level.
        /// </summary>
        public static void child_node_office(DirectoryInfo[] dir_nme, ExchangeFolderInfo root_flder)
        {
            // Walks every subdirectory of the current level.
            foreach (DirectoryInfo dir_ns in dir_nme)
            {
                if (global_var.stop)
                    break;

                // Searches the selected paths for this subdirectory. Only an exact path match
                // leads to an upload.
                foreach (var itm in global_var.path)
                {
                    if (global_var.stop)
                        break;

                    //Take path name in split to get folder name
                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    // Before comparing, the directory's separators are normalized to backslashes,
                    // so the test is an exact string match with the selected path.
                    if (itm == dir_ns.FullName.Replace(Path.DirectorySeparatorChar, '\\'))
                    {
                        // Shows the subfolder's name in progress.
                        global_var.flder_nme = dir_ns.Name;

                        try
                        {
                            // Attempts to create the child folder under the parent's URI; any
                            // failure, such as the folder already existing, is ignored.
                            global_var.client.CreateFolder(root_flder.Uri, dir_ns.Name);
                        }
                        catch (Exception ex)
                        {

                        }
                        DirectoryInfo di = new DirectoryInfo(dir_ns.FullName + "\\");

                        // Lists the parent's children so the child folder can be found by its
                        // display name.
                        ExchangeFolderInfoCollection folders = global_var.client.ListSubFolders(root_flder.Uri);

                        foreach (ExchangeFolderInfo temp_obj in folders)
                        {
                            if (temp_obj.DisplayName == dir_ns.Name)
                            {
                                // Lists this subfolder's own .msg files for upload.
                                FileInfo[] dir_nme_2 = di.GetFiles("*.msg");

                                if (dir_nme_2 != null)
                                {
                                    // Progress restarts for each subfolder, with the maximum set
                                    // to its message count.
                                    int counter = 0;
                                    global_var.item_count = counter;
                                    global_var.prgs_max = dir_nme_2.Count();
                                    foreach (var dirs in dir_nme_2)
                                    {
                                        if (global_var.stop)
                                            break;

                                        while (global_var.pause == true)
                                        {
                                            Application.DoEvents();
                                        }

                                        // In trial mode, this subfolder's upload stops at ten
                                        // items.
                                        if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                                        {
                                            if (global_var.item_count < 10) { }
                                            else
                                            {
                                                break;
                                            }
                                        }

                                        global_var.file_nme = dirs.Name;

                                        // Loads the message from the matched selected path plus
                                        // its file name.
                                        Aspose.Email.MailMessage ms = Aspose.Email.MailMessage.Load(itm + "\\" + dirs.Name);
                                        //Upload message to the mailbox folder
                                        global_var.client.AppendMessage(temp_obj.Uri, ms);
                                        counter++;
                                        global_var.item_count = counter;
                                    }
                                }
                                else
                                {
                                    global_var.prgs_max = 0;

                                    global_var.item_count = 0;
                                }

                                // Subdirectories of this folder are passed down with the child
                                // folder as their parent.
                                var sub_dirs = di.GetDirectories();

                                if (sub_dirs.Count() > 0)
                                {
                                    // Recursion ends at a directory that has no subdirectories.
                                    child_node_office(sub_dirs, temp_obj);
                                }

                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region for PDF
        /// <summary>
        /// Produces PDF files. Each message is saved as HTML with header options, and that HTML is
        /// rendered by NReco's HtmlToPdfConverter. The PDF is written under a name from
        /// name_format, or, in single_pdf mode, all PDFs of a folder are later merged into one.
        /// Attachments are saved to an Attachment folder and can be embedded into the PDF with
        /// iTextSharp through attachment() or mrg_attch(), which delete the saved copies
        /// afterwards.
        /// </summary>
        public static void PDF_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is needed before the messages are loaded and saved as HTML.
            license.SetLicense("Aspose.Email.lic");
            

            // In file mode cur_dir is set to the selected node's name, and the deferred merge
            // after the loop uses it as both folder and file name.
            string cur_dir = null;
            // Root of this run's PDF output, ending with a separator.
            string emb_path = null;


            // Root folder timestamp, in the same pattern as the other methods.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its PDF child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "PDF" + "\\");

            }

            // All PDF, HTML and attachment paths below are built from this base.
            emb_path = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "PDF" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // A failure anywhere in this entry, including in the merge step, is recorded
                    // and the next entry continues.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            // In file mode the progress folder name comes from the selected node.
                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();

                            // Remembers the file-mode output folder, where the merge after the
                            // loop looks for PDFs.
                            cur_dir = flder_to_save;
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Only this folder's own .msg files are converted for this entry.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Relative output folders for entries nested under cur_dir.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the output folder chain before any HTML or PDF is written.
                        Directory.CreateDirectory(emb_path + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // Each message leads to an HTML file, a PDF and, possibly, saved
                        // attachments.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }

                            // Trial mode ends the entry at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                // In file mode the entry itself is the message file.
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            //Create folder for embed data
                            Directory.CreateDirectory(emb_path + flder_to_save + "\\" + "Attachment\\");

                            //Path for attachment
                            string attch_path = emb_path + flder_to_save + "\\" + "Attachment\\";
                            // Points the static embd field at this folder's Attachment directory.
                            // attachment() reads the files to embed from it and deletes them
                            // afterwards.
                            embd = attch_path;

                            //make it blank in case of next occurance

                            string attname = null;


                            //Create object of mhtml save options
                            Aspose.Email.MhtSaveOptions options = new MhtSaveOptions();
                            // These MHT options are created here; the HTML save below uses
                            // htmlOptions.
                            options.MhtFormatOptions = MhtFormatOptions.WriteHeader;

                            string mailSubject = mail_msg.Subject;
                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;

                            MailAddressCollection to = mail_msg.To;

                            string htmlContent = mail_msg.HtmlBody;

                            // Placeholder sender for messages without a From address.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }

                            // The subject text before the first "(" becomes the PDF name source.
                            string[] sub_name = mail_msg.Subject.Split('(');

                            //loop to rectify inavlid names
                            foreach (char c in sub_name[0])
                            {
                                // Only ASCII letters, digits, period, underscore, space and hyphen
                                // reach the PDF file name.
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }


                            // Base name of the intermediate HTML file and, in single_pdf mode, of
                            // each per-message PDF.
                            string item_name = itm_nme.Replace(".eml", "");


                            //Proper header to attached in PDF(Like Outlook)
                            var cusHtmlHeader = "<span class='headerLineTitle'><b>From :</b></span><span class='headerLineText'>" + frm + " &lt;" + frm + "&gt;</span><br/><span class='headerLineTitle'><b>Sent :</b></span><span class='headerLineText'>" + dt.ToString() + "</span><br/><span class='headerLineTitle'><b>To :</b></span><span class='headerLineText'>" + to + " &lt;" + to + "&gt;</span><br/><span class='headerLineTitle'><b>Subject :</b></span><span class='headerLineText'>&quot;" + mailSubject + "&quot</span><br/><br/><br><center></center><br><hr>" + htmlContent;
                            Aspose.Email.HtmlSaveOptions htmlOptions = new Aspose.Email.HtmlSaveOptions();
                            // The PDF shows the header block because WriteHeader puts it into the
                            // HTML, and full addresses are written.
                            htmlOptions.HtmlFormatOptions = HtmlFormatOptions.WriteHeader | HtmlFormatOptions.WriteCompleteEmailAddress;

                            //save item in html
                            mail_msg.Save(emb_path + "\\" + flder_to_save + "\\" + item_name + ".html", htmlOptions);

                            // The saved HTML is read back as text, because the converter takes
                            // HTML markup rather than a file path.
                            string strHtml = File.ReadAllText(emb_path + "\\" + flder_to_save + "\\" + item_name + ".html");

                            var conv = new NReco.PdfGenerator.HtmlToPdfConverter();
                            // GeneratePdf returns the finished PDF as a byte array, which is
                            // written below under the chosen name.
                            var pdfBytes = conv.GeneratePdf(strHtml);

                            string s_fname = null;
                            string c_fname = null;
                            // Per-message naming applies only when the PDFs are not merged. In
                            // single_pdf mode each PDF is named after its HTML file instead.
                            if (global_var.single_pdf == false)
                            {

                                //Save as per users choice
                                if (global_var.name_format == "Subject")
                                {
                                    #region Subject
                                    // In the Subject format, any failure while saving or embedding
                                    // is ignored, so a bad message does not end the folder.
                                    try
                                    {
                                        // The duplicate check is made against existing PDFs in the
                                        // output folder.
                                        if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + ".pdf"))
                                        {
                                            file_counter++;

                                            while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".pdf"))
                                            {
                                                file_counter++;
                                            }

                                            // Writes the PDF bytes under the first free suffixed
                                            // name.
                                            File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")" + ".pdf", pdfBytes);
                                            // c_fname is the PDF path without ".pdf". attachment()
                                            // adds the extension when it copies and rewrites the
                                            // file.
                                            c_fname = emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + "(" + file_counter + ")";

                                        }
                                        else
                                        {
                                            File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + ".pdf", pdfBytes);
                                            // Without a clash, c_fname is the plain subject path.
                                            c_fname = emb_path + "\\" + flder_to_save + "\\" + sb.ToString();
                                        }

                                        // Every attachment is saved into the Attachment folder
                                        // under its cleaned name.
                                        foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                        {
                                            attach.Save(attch_path + AttachmentFileName(attach));

                                            // Builds a comma-terminated list of attachment names.
                                            // Example: two files give "a.txt,b.pdf,", and
                                            // attachment() splits it again.
                                            attname = attname + AttachmentFileName(attach) + ",";
                                            // s_fname ends up as the last attachment's path.
                                            // attachment() uses it to place a temporary copy of
                                            // the PDF.
                                            s_fname = attch_path + AttachmentFileName(attach);
                                        }

                                        // Attachments are embedded only when the user asked for
                                        // it. The single_pdf test repeats the branch condition.
                                        if (global_var.embed_attch && !global_var.single_pdf)
                                        {
                                            // Without attachments the PDF stays as it was written.
                                            if (mail_msg.Attachments.Count > 0)
                                            {
                                                try
                                                {
                                                    // Rewrites c_fname.pdf with the saved files
                                                    // embedded, then deletes every file in the
                                                    // Attachment folder.
                                                    attachment(c_fname, attname, s_fname);
                                                    // The list is cleared for the next message. A
                                                    // failure in attachment() is ignored.
                                                    attname = null;
                                                }
                                                catch (Exception ex)
                                                {

                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    #endregion
                                }
                                //////////////////////////////////////////////////////////////////////////////////////////////////

                                else if (global_var.name_format == "Sub + Date(d_m_y)")
                                {
                                    #region Sub + Date(d_m_y)
                                    // Day-month-year date appended after the subject.
                                    string sb_dt = dt.ToString("dd-MM-yyyy");

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                        // Base path without the extension, passed to attachment().
                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + "(" + file_counter + ")";
                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb.ToString() + sb_dt;
                                    }

                                    // Saves each attachment and records its name for embedding.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));

                                        attname = attname + AttachmentFileName(attach) + ",";

                                        s_fname = attch_path + AttachmentFileName(attach);
                                    }

                                    // Embeds only when requested; errors are ignored.
                                    if (global_var.embed_attch && !global_var.single_pdf)
                                    {
                                        if (mail_msg.Attachments.Count > 0)
                                        {
                                            try
                                            {
                                                attachment(c_fname, attname, s_fname);
                                                attname = null;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }
                                    #endregion

                                }///////////////////////////////////////////////////////////////////////////////////////////////

                                else if (global_var.name_format == "F+S+D(y_m_d)")
                                {
                                    #region F+S+D(y_m_d)
                                    string fr_name;

                                    // Year-first date used in sender-subject-date names.
                                    string sb_dt = dt.ToString("yyyy-MM-dd");

                                    // Sender address extracted from between the angle brackets
                                    // when present.
                                    if (frm.ToString().Contains('<'))
                                    {
                                        string[] address = frm.ToString().Split('<');

                                        fr_name = address[1].Replace(">", "");
                                    }
                                    else
                                    {
                                        fr_name = frm.ToString();
                                    }

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        // PDF written as sender, subject and date with a suffix.
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")";


                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + fr_name + sb.ToString() + sb_dt;

                                    }

                                    // Attachments for this format are saved and listed the same
                                    // way.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));

                                        attname = attname + AttachmentFileName(attach) + ",";

                                        s_fname = attch_path + AttachmentFileName(attach);

                                    }

                                    if (global_var.embed_attch && !global_var.single_pdf)
                                    {
                                        if (mail_msg.Attachments.Count > 0)
                                        {
                                            try
                                            {
                                                attachment(c_fname, attname, s_fname);
                                                attname = null;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }
                                    #endregion

                                }////////////////////////////////////////////////////////////////////////////////////////////////

                                else if (global_var.name_format == "D+F+S(d_m_y)")
                                {
                                    #region D+F+S(d_m_y)
                                    string fr_name;

                                    // Day-first date prefix.
                                    string sb_dt = dt.ToString("dd-MM-yyyy");

                                    if (frm.ToString().Contains('<'))
                                    {
                                        string[] address = frm.ToString().Split('<');

                                        fr_name = address[1].Replace(">", "");
                                    }
                                    else
                                    {
                                        fr_name = frm.ToString();
                                    }

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        // Date, sender and subject with a suffix.
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")";
                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString();
                                    }

                                    // Saves each attachment and collects its name.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));
                                        attname = attname + AttachmentFileName(attach) + ",";

                                        s_fname = attch_path + AttachmentFileName(attach);

                                    }

                                    if (global_var.embed_attch && !global_var.single_pdf)
                                    {
                                        if (mail_msg.Attachments.Count > 0)
                                        {
                                            try
                                            {
                                                attachment(c_fname, attname, s_fname);
                                                attname = null;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }
                                    #endregion
                                }/////////////////////////////////////////////////////////////////////////////////////////////
                                else if (global_var.name_format == "D+F+S(y_m_d)")
                                {
                                    #region D+F+S(y_m_d)
                                    string fr_name;

                                    // Year-first date prefix.
                                    string sb_dt = dt.ToString("yyyy-MM-dd");

                                    if (frm.ToString().Contains('<'))
                                    {
                                        string[] address = frm.ToString().Split('<');

                                        fr_name = address[1].Replace(">", "");
                                    }
                                    else
                                    {
                                        fr_name = frm.ToString();
                                    }

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")";
                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString();
                                    }


                                    // Attachment saving for this format.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));
                                        attname = attname + AttachmentFileName(attach) + ",";
                                        s_fname = attch_path + AttachmentFileName(attach);

                                    }

                                    if (global_var.embed_attch && !global_var.single_pdf)
                                    {
                                        if (mail_msg.Attachments.Count > 0)
                                        {
                                            try
                                            {
                                                attachment(c_fname, attname, s_fname);
                                                attname = null;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }

                                    #endregion
                                }////////////////////////////////////////////////////////////////////////////////////////////
                                else if (global_var.name_format == "D+F+S(m_d_y)")
                                {
                                    #region D+F+S(m_d_y)
                                    string fr_name;

                                    // Month-first date prefix.
                                    string sb_dt = dt.ToString("MM-dd-yyyy");

                                    if (frm.ToString().Contains('<'))
                                    {
                                        string[] address = frm.ToString().Split('<');

                                        fr_name = address[1].Replace(">", "");
                                    }
                                    else
                                    {
                                        fr_name = frm.ToString();
                                    }

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")";
                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString() + ".pdf", pdfBytes);

                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb.ToString();

                                    }

                                    // Attachment saving for this format.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));

                                        attname = attname + AttachmentFileName(attach) + ",";
                                        s_fname = attch_path + AttachmentFileName(attach);

                                    }

                                    if (global_var.embed_attch && !global_var.single_pdf)
                                    {
                                        if (mail_msg.Attachments.Count > 0)
                                        {
                                            try
                                            {
                                                attachment(c_fname, attname, s_fname);
                                                attname = null;
                                            }
                                            catch (Exception ex)
                                            {

                                            }
                                        }
                                    }
                                    #endregion
                                }
                                else if (global_var.name_format == "Date+Sub(y_m_d)")
                                {
                                    #region Date+Sub(y_m_d)
                                    // Date then subject. This branch writes only the PDF;
                                    // attachments are neither saved nor embedded here.
                                    string sb_dt = dt.ToString("yyyy-MM-dd");

                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".pdf"))
                                    {
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".pdf"))
                                        {
                                            file_counter++;
                                        }
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".pdf", pdfBytes);

                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + sb_dt + sb.ToString() + ".pdf", pdfBytes);

                                    }
                                    #endregion
                                }

                            }
                            else
                            {
                                // In single_pdf mode each message's PDF uses the HTML base name,
                                // and the whole folder is merged after the loop.
                                try
                                {
                                    //Save as per users choice
                                    if (File.Exists(emb_path + "\\" + flder_to_save + "\\" + item_name + ".pdf"))
                                    {
                                        // Duplicate PDFs get a "(n)" suffix before the merge step.
                                        file_counter++;

                                        while (File.Exists(emb_path + "\\" + flder_to_save + "\\" + item_name + "(" + file_counter.ToString() + ").pdf"))
                                        {
                                            file_counter++;
                                        }

                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + item_name + "(" + file_counter.ToString() + ").pdf", pdfBytes);
                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + item_name + file_counter;

                                    }
                                    else
                                    {
                                        File.WriteAllBytes(emb_path + "\\" + flder_to_save + "\\" + item_name + ".pdf", pdfBytes);
                                        c_fname = emb_path + "\\" + flder_to_save + "\\" + item_name;

                                    }

                                    // Attachments are saved to the Attachment folder for mrg_attch
                                    // to embed into the merged file later.
                                    foreach (Aspose.Email.Attachment attach in mail_msg.Attachments)
                                    {
                                        attach.Save(attch_path + AttachmentFileName(attach));
                                    }
                                }
                                catch (Exception ex)
                                {
                                }

                            }

                            // Progress advances after each message, whichever PDF branch ran.
                            if (global_var.Is_File == true)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }
                            // Processes pending window messages after each message so the UI stays
                            // responsive.
                            System.Windows.Forms.Application.DoEvents();
                        }

                        //delete all html file in directory
                        DirectoryInfo outDir = new DirectoryInfo(emb_path + "\\" + flder_to_save + "\\");
                        // All intermediate HTML files of this folder are removed once every
                        // message has been rendered.
                        var arr = outDir.GetFiles("*.html");
                        foreach (var file in arr)
                        {
                            file.Delete();
                        }
                        #region For mearging File
                        // Folder-mode merge: once the folder is finished, its PDFs are combined
                        // into one file.
                        if (global_var.single_pdf == true)
                        {
                            // The merge runs only if the folder has at least one PDF.
                            string[] pdfFilesDirList = Directory.GetFiles(emb_path + "\\" + flder_to_save + "\\", "*.pdf");

                            if (pdfFilesDirList.Count() != 0)
                            {
                                if (!global_var.Is_File)
                                {
                                    // The merged file takes the entry's last path segment as its
                                    // name. Example: "Inbox" gives "Inbox.pdf" in the output
                                    // folder.
                                    mrg_pdf(emb_path + "\\" + flder_to_save + "\\", splt_of_path[splt_of_path.Length - 1]);

                                    if (global_var.embed_attch == true)
                                    {
                                        // Embeds every saved attachment of the folder into the
                                        // merged PDF, then empties the Attachment folder.
                                        mrg_attch(emb_path + "\\" + flder_to_save + "\\" + splt_of_path[splt_of_path.Length - 1], emb_path + "\\" + flder_to_save + "\\" + "Attachment\\");
                                    }
                                }
                            }
                        }

                        #endregion
                        //delete dir attachments if 0
                        if (Directory.Exists(emb_path + "\\" + flder_to_save + "\\" + "Attachment"))
                        {
                            // An Attachment folder that ends up empty is removed, so only folders
                            // that still hold files remain.
                            if (Directory.GetFiles(emb_path + "\\" + flder_to_save + "\\" + "Attachment\\").Length == 0)
                                Directory.Delete(emb_path + "\\" + flder_to_save + "\\" + "Attachment");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the entry and its error for the summary.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }
            #endregion
            // File-mode merge is deferred until every file entry has been written into the
            // selected node's folder.
            if (global_var.Is_File == true)
            {
                if (global_var.single_pdf == true)
                {
                    string[] pdfFilesDirList = Directory.GetFiles(emb_path + "\\" + cur_dir + "\\", "*.pdf");

                    if (pdfFilesDirList.Count() != 0)
                    {
                        // Merges into a file named after the selected node, inside that node's
                        // folder.
                        mrg_pdf(emb_path + "\\" + cur_dir + "\\", cur_dir);

                        if (global_var.embed_attch == true)
                        {
                            // Embeds the saved attachments into that merged file and removes them
                            // from the folder.
                            mrg_attch(emb_path + "\\" + cur_dir + "\\" + cur_dir, emb_path + "\\" + cur_dir + "\\" + "Attachment\\");
                        }
                    }
                }
            }

            //delete dir attachments if 0
            if (Directory.Exists(emb_path + "\\" + cur_dir + "\\" + "Attachment"))
            {
                // Removes the file-mode Attachment folder if it is empty.
                if (Directory.GetFiles(emb_path + "\\" + cur_dir + "\\" + "Attachment\\").Length == 0)
                    Directory.Delete(emb_path + "\\" + cur_dir + "\\" + "Attachment");
            }
            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }

        #region mearging File
        /// <summary>
        /// Embeds every file in filePath into path.pdf. It copies path.pdf into filePath as
        /// "attachment.pdf", rebuilds its pages into a new document that carries the other files as
        /// file attachments, and writes the result back over path.pdf. Afterwards every file in
        /// filePath is deleted, and all exceptions are ignored.
        /// </summary>
        public static void mrg_attch(string path, string filePath)
        {
            try
            {
                //embed attachments in file
                if (File.Exists(path + ".pdf"))
                    File.Copy(path + ".pdf", filePath + "attachment.pdf");
                // The reader works on the copy, so the original path.pdf can be overwritten at the
                // end.
                PdfReader reader = new PdfReader(filePath + "attachment.pdf");
                var doc = new Document();
                // The new PDF is built in memory and written to disk only after the document is
                // closed.
                MemoryStream ms = new MemoryStream();
                var writer = PdfWriter.GetInstance(doc, ms);
                doc.Open();
                // Registers the writer as a listener of the document.
                doc.AddDocListener(writer);

                // Every file of the folder is listed, including the copy that the test below
                // skips.
                string[] files = Directory.GetFiles(filePath);

                foreach (string file in files)
                {
                    if (Path.GetFileName(file) != "attachment.pdf")
                    {
                        // Each file is embedded with its full path as the name shown for it in the
                        // PDF.
                        PdfFileSpecification pdfSpec = PdfFileSpecification.FileEmbedded(writer, file, file, null);
                        writer.AddFileAttachment(pdfSpec);
                    }

                }

                // iTextSharp numbers pages from 1, so the loop runs from 1 to NumberOfPages.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    // Each new page takes the size of the matching source page before it is
                    // started.
                    doc.SetPageSize(reader.GetPageSize(i));
                    doc.NewPage();
                    PdfContentByte cb = writer.DirectContent;
                    PdfImportedPage page = writer.GetImportedPage(reader, i);

                    int rotation = reader.GetPageRotation(i);
                    // Pages rotated by 90 or 270 degrees are drawn with the matrix (0, −1, 1, 0,
                    // 0, h), which maps a point (x, y) to (y, h − x), h being the height of the
                    // rotated page. Example: with h 842 the origin lands at (0, 842). Other pages
                    // are drawn unchanged.
                    if (rotation == 90 || rotation == 270)
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    else
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                }
                // The document must be closed before ms.ToArray(), so the PDF bytes are complete.
                doc.Close();
                reader.Close();
                // Overwrites the original PDF with the rebuilt version.
                File.WriteAllBytes(path + ".pdf", ms.ToArray());
                ms.Close();
                DirectoryInfo dir = new DirectoryInfo(filePath);

                FileInfo[] v = dir.GetFiles();

                // Clears the attachment folder, including the temporary copy, so a later call can
                // copy to "attachment.pdf" again.
                foreach (FileInfo f in v)
                {
                    f.Delete();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Merges all PDFs in path1 into path1 plus f_name plus ".pdf", page by page with PdfCopy,
        /// and then deletes every other PDF in that folder. Files are ordered by creation time,
        /// newest first, so the most recent message's pages come first. Errors are ignored, which
        /// leaves whatever files exist at that point.
        /// </summary>
        public static void mrg_pdf(string path1, string f_name)
        {
            // OrderByDescending is evaluated lazily, so the folder is listed again each time files
            // is enumerated.
            var files = Directory.GetFiles(path1, "*.pdf").OrderByDescending(d => new FileInfo(d).CreationTime);

            // With no PDFs nothing is created or deleted.
            if (files.Count() == 0) return;

            var document = new Document();

            // FileMode.Create makes the merged file, or truncates an existing file of that name.
            FileStream merged = new FileStream(path1 + f_name + ".pdf", FileMode.Create);
            var pdf = new PdfCopy(document, merged);
            if (pdf == null)
            {
                return;
            }

            try
            {
                // The document must be open before pages can be added through PdfCopy.
                document.Open();
                foreach (var file in files)
                {
                    PdfReader reader = new PdfReader(file);
                    // Consolidates the named destinations of the source before its pages are
                    // copied.
                    reader.ConsolidateNamedDestinations();
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        // Imports each page, numbered from 1, and appends it unchanged to the
                        // merged file.
                        PdfImportedPage page = pdf.GetImportedPage(reader, i);
                        pdf.AddPage(page);
                    }
                    // Each source reader is closed after its pages are copied, which releases the
                    // file so it can be deleted later.
                    reader.Close();
                }
                // PdfCopy, the document and the stream are closed in this order to finish the
                // merged file on disk.
                pdf.Close();
                document.Close();
                merged.Close();
                if (Directory.Exists(path1))
                {
                    DirectoryInfo dir = new DirectoryInfo(path1);

                    FileInfo[] v = dir.GetFiles("*.pdf");

                    foreach (FileInfo f in v)
                    {
                        // Keeps only the merged file. Every other PDF in the folder is deleted.
                        if (f.Name != f_name + ".pdf")
                        {
                            f.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Returns the attachment's name with all colons removed and any directory part stripped.
        /// Example: "C:\tmp\a.txt" becomes "C\tmp\a.txt" and then "a.txt". This keeps saved
        /// attachments inside the intended folder.
        /// </summary>
        private static string AttachmentFileName(Aspose.Email.Attachment attach)
        {
            return Path.GetFileName(attach.Name.Replace(":", ""));
        }

        /// <summary>
        /// Embeds the files named in file_name, a comma-separated list read from the embd folder,
        /// into path.pdf. It reads a copy of the PDF stored at attachment plus ".pdf", rebuilds the
        /// pages with the files attached, writes back over path.pdf, and deletes every file in
        /// embd.
        /// </summary>
        public static void attachment(string path, string file_name, string attachment)
        {
            try
            {
                // The copy is placed next to the last saved attachment. Example:
                // "...\Attachment\b.pdf" gets the copy "...\Attachment\b.pdf.pdf". Copy throws,
                // and the catch ignores it, if that file already exists.
                File.Copy(path + ".pdf", attachment + ".pdf");
                // Reading the copy leaves path.pdf free to be overwritten.
                PdfReader reader = new PdfReader(attachment + ".pdf");
                var doc = new Document();
                MemoryStream ms = new MemoryStream();
                // The result is built in memory and written to path.pdf afterwards.
                var writer = PdfWriter.GetInstance(doc, ms);
                doc.Open();
                doc.AddDocListener(writer);
                // Example: "a.txt,b.pdf," splits into "a.txt", "b.pdf" and an empty string. The
                // empty one is skipped below.
                string[] attch = file_name.Split(',');

                foreach (string file in attch)
                {
                    if (file.Trim() != "")
                    {
                        // Embeds each named file from embd, which PDF_Conversion set to the
                        // current Attachment folder.
                        PdfFileSpecification pdfSpec = PdfFileSpecification.FileEmbedded(writer, embd + file, embd + file, null);
                        writer.AddFileAttachment(pdfSpec);
                    }

                }

                // Copies every page of the copy, starting at page 1.
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    doc.SetPageSize(reader.GetPageSize(i));
                    doc.NewPage();
                    PdfContentByte cb = writer.DirectContent;
                    PdfImportedPage page = writer.GetImportedPage(reader, i);

                    int rotation = reader.GetPageRotation(i);
                    // Rotated pages get the same quarter-turn matrix as in mrg_attch.
                    if (rotation == 90 || rotation == 270)
                        cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(i).Height);
                    else
                        cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                }
                // Closing the document completes the bytes before they are written out.
                doc.Close();
                // Replaces the original PDF with the version that contains the attachments.
                File.WriteAllBytes(path + ".pdf", ms.ToArray());
                reader.Close();
                ms.Close();

                // Every file in embd is deleted, including the PDF copy and the saved attachments.
                DirectoryInfo dir = new DirectoryInfo(embd);

                FileInfo[] v = dir.GetFiles();

                foreach (FileInfo f in v)
                {
                    f.Delete();
                }

            }
            catch (Exception ex)
            {

            }

        }
        #endregion
        #endregion

        #region for PST
        /// <summary>
        /// Writes messages into Outlook PST files in Unicode format through Aspose. By default one
        /// PST receives every folder; with separate_file each top folder gets its own PST. A top
        /// folder becomes a folder under the PST root, selected subfolders are added below it
        /// through child_node_pst, and with split on, a PST that reaches the size limit is replaced
        /// by a numbered new one.
        /// </summary>
        public static void PST_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is set before the PST files are created.
            license.SetLicense("Aspose.Email.lic");
            
            // Path segments of the current entry. The last one names the PST folder.
            string[] splt_of_path = null;
            // Base name of the PST file being filled, used for the size check and for naming split
            // files.
            string file_nme = null;
            // Folder that receives the messages. It is reassigned several times and finally set to
            // the folder named after the source.
            FolderInfo inboxfolder = null;
            string par_dir = null;
            // The PST that is currently open. It stays null until the first one is created.
            PersonalStorage pst = null;



            // Root folder timestamp, in the same pattern as the other methods.
            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its PST child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "PST" + "\\");

            }

            // Base path where the PST files are written.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "PST" + "\\";

            // In shared-file mode one PST is created up front and receives every folder.
            if (!global_var.separate_file)
            {

                // File name "PST_" plus a year-first timestamp with underscores between its parts.
                file_nme = "PST_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");

                pst = PersonalStorage.Create(par_dir + "\\" + file_nme + ".pst", FileFormatVersion.Unicode);
            }

            // Root of the current subtree. Entries whose path contains it are handled during
            // recursion from their parent.
            string cur_nme = null;
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Entries that reduce to an empty name are skipped below, as in the other methods.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    // A stop request ends the loop before the next entry.
                    if (global_var.stop)
                        break;

                    string f_nm = null;

                    // In file mode the file name is removed so that the last segment is the parent
                    // folder's name.
                    if (global_var.Is_File)
                    {
                        //Get saved File Name
                        f_nm = itm.Substring(itm.LastIndexOf("\\"));

                        //Get Folder name from conficted path of saved file
                        curItm_name = curItm_name.Replace(f_nm, "");
                    }

                    splt_of_path = curItm_name.Split('\\');

                    string flder_to_save = null;
                    FileInfo[] dir_nme = null;
                    int counter = 0;

                    // A failure while creating the PST or adding messages ends this entry and is
                    // recorded.
                    try
                    {
                        // Only entries that start a new subtree do any writing here.
                        if (cur_nme == null || !itm.Contains(cur_nme))
                        {
                            if (global_var.Is_File)
                            {
                                // File mode lists the containing folder with the file name as the
                                // search pattern.
                                DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                                //Remove leading backslash from saved file
                                f_nm = f_nm.Remove(0, 1);

                                //Get all saved files
                                dir_nme = Di.GetFiles(f_nm);

                                // In file mode the progress maximum is the number of path entries.
                                global_var.prgs_max = global_var.path.Count();
                            }
                            else
                            {
                                DirectoryInfo di = new DirectoryInfo(itm + "\\");

                                // Only top-level messages; subfolders are added by child_node_pst.
                                dir_nme = di.GetFiles("*.msg");

                                // Marks this folder as the root of the current subtree.
                                cur_nme = itm;

                                global_var.item_count = counter;

                                global_var.prgs_max = dir_nme.Count();
                            }


                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // The last segment names the PST folder. Example: "mail\Inbox" gives
                            // "Inbox".
                            flder_to_save = splt_of_path[splt_of_path.Length - 1];

                            // With separate_file, each top folder gets its own PST named after it.
                            if (global_var.separate_file)
                            {
                                if (!File.Exists(par_dir + "\\" + flder_to_save + ".pst"))
                                {
                                    // The previous PST is disposed before the new one is created,
                                    // so its file is finished first.
                                    if (pst != null)
                                        pst.Dispose();

                                    pst = PersonalStorage.Create(par_dir + "\\" + flder_to_save + ".pst", FileFormatVersion.Unicode);

                                    // The size check and split naming now follow this PST's name.
                                    file_nme = flder_to_save;
                                }
                            }

                            // Creates the predefined folders in the current PST. If one call
                            // throws, the catch ends the sequence, so the folders after it are not
                            // created.
                            try
                            {
                                inboxfolder = pst.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                                inboxfolder = pst.CreatePredefinedFolder("Calender", StandardIpmFolder.Appointments);
                                inboxfolder = pst.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                                inboxfolder = pst.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts);
                                inboxfolder = pst.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                                inboxfolder = pst.CreatePredefinedFolder("Notes", StandardIpmFolder.Notes);
                                inboxfolder = pst.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);
                                inboxfolder = pst.CreatePredefinedFolder("SentItems", StandardIpmFolder.SentItems);
                                inboxfolder = pst.CreatePredefinedFolder("Tasks", StandardIpmFolder.Tasks);
                            }
                            catch (Exception ex)
                            {

                            }
                            // Looks for a root-level folder with the source folder's name and
                            // creates it if missing, so repeated entries add to the same folder.
                            inboxfolder = pst.RootFolder.GetSubFolder(flder_to_save);

                            if (inboxfolder == null)
                            {
                                inboxfolder = pst.RootFolder.AddSubFolder(flder_to_save);
                            }
                            if (dir_nme != null)
                            {
                                // In separate_file mode the split numbering restarts at 1 for
                                // every PST.
                                if (global_var.separate_file)
                                {
                                    counterp = 1;
                                }

                                string file_name = "";

                                // Messages are added in GetFiles order.
                                foreach (var dirs in dir_nme)
                                {
                                    if (global_var.stop)
                                        break;

                                    while (global_var.pause == true)
                                    {
                                        Application.DoEvents();
                                    }

                                    // Trial mode ends the entry at ten items.
                                    if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                                    {
                                        if (global_var.item_count < 10) { }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    file_name = dirs.Name;


                                    //For global variable
                                    global_var.file_nme = file_name;

                                    //Load saved message and add it to the folder
                                    if (global_var.Is_File == true)
                                    {
                                        // File mode converts the entry's file itself into a MAPI
                                        // message and adds it.
                                        inboxfolder.AddMessage(Aspose.Email.Mapi.MapiMessage.FromMailMessage(itm));
                                        file_count = file_count + 1;
                                        global_var.item_count = file_count;
                                    }
                                    else
                                    {
                                        // Folder mode converts the file at the folder path plus
                                        // its name.
                                        inboxfolder.AddMessage(Aspose.Email.Mapi.MapiMessage.FromMailMessage(itm + "\\" + file_name));
                                        counter = counter + 1;
                                        global_var.item_count = counter;
                                    }

                                    // When splitting is on, the size of the current PST file is
                                    // checked after every message.
                                    if (global_var.split)
                                    {
                                        double splSze = 0;

                                        // Measures par_dir plus file_nme plus ".pst", which is the
                                        // file receiving messages.
                                        System.IO.FileInfo fi = new System.IO.FileInfo(par_dir + "\\" + file_nme + ".pst");

                                        if (global_var.split_size.Contains("MB"))
                                        {
                                            // Same unit parsing as the NSF split. Example: "500
                                            // MB" gives 524,288,000 bytes.
                                            splSze = Convert.ToDouble(global_var.split_size.Replace(" MB", "")) * 1024 * 1024;
                                        }
                                        else if (global_var.split_size.Contains("GB"))
                                        {
                                            splSze = Convert.ToDouble(global_var.split_size.Replace(" GB", "")) * 1024 * 1024 * 1024;
                                        }

                                        // Once the limit is reached, the current PST is closed and
                                        // a new one is started.
                                        if (fi.Length >= splSze)
                                        {
                                            // Removes any previous "(n)" so that numbers do not
                                            // stack. Example: "PST_x(1)" gives back "PST_x".
                                            string[] pst_name = file_nme.Split('(');
                                            file_nme = pst_name[0];
                                            // Example: with counterp 2, the next file is
                                            // "PST_x(2)".
                                            file_nme = file_nme + "(" + counterp + ")";
                                            counterp++;
                                            // Disposes the full PST so its file is completed
                                            // before the new one is created.
                                            pst.Dispose();
                                            pst = PersonalStorage.Create(par_dir + "\\" + file_nme + ".pst", FileFormatVersion.Unicode);

                                            // The new PST gets a root folder with the source name
                                            // again. Its predefined folders are not recreated.
                                            inboxfolder = pst.RootFolder.GetSubFolder(flder_to_save);

                                            if (inboxfolder == null)
                                            {
                                                inboxfolder = pst.RootFolder.AddSubFolder(flder_to_save);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a file list, progress is cleared for this entry.
                                global_var.prgs_max = 0;

                                global_var.item_count = 0;
                            }

                            // Subfolders are followed only in folder mode.
                            if (global_var.Is_File == false)
                            {
                                //For Subfolder
                                //For nested folder
                                //create sub folder object
                                DirectoryInfo indv_dir = new DirectoryInfo(itm + "\\");

                                //Createing a tree structure nd seperate in folder in nested loop to support
                                DirectoryInfo[] sub_dirs = indv_dir.GetDirectories();

                                if (sub_dirs.Count() > 0)
                                {
                                    // Passes the current PST folder, file name, output path, top
                                    // folder name and source root, so the recursion can rebuild
                                    // the same tree in a new file if a split happens.
                                    child_node_pst(sub_dirs, inboxfolder, file_nme, par_dir, flder_to_save, itm);
                                }
                            }
                        }
                        else
                        {
                            // Entries nested under cur_nme are not written here; child_node_pst
                            // reaches them from their parent. Only their relative name is
                            // computed.
                            string[] lastFldr = cur_nme.Split('\\');
                            string searchPath = cur_nme.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                            flder_to_save = itm.Replace(searchPath + "\\", "");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the entry and its error for the summary.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }
            // Disposes the last PST so its file is completed before the report is shown.
            if (pst != null)
                pst.Dispose();

            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;
            file_count = 0;

            global_var.frm_close = false;
        }
        #region _child_node_pst
        /// <summary>
        /// Recursive helper for PST_Conversion. A subdirectory is written only when its path
        /// appears exactly in global_var.path; it becomes a subfolder of inboxfolder and receives
        /// its messages. On a size split it opens its own new PST, recreates root_flder there, and
        /// rebuilds the subfolder path relative to Root_path with Separate_Pst.
        /// </summary>
        public static void child_node_pst(DirectoryInfo[] dir_nme, FolderInfo inboxfolder, string pst_file_name, string save_path, string root_flder, string Root_path)
        {
            // A PST created by a split at this level. It is disposed when this call ends.
            PersonalStorage pst = null;
            // Folder that receives the current subdirectory's messages. After a split it points
            // into the new PST.
            FolderInfo tempfolder;

            // Walks every subdirectory at this level.
            foreach (DirectoryInfo dir_ns in dir_nme)
            {
                if (global_var.stop)
                    break;
                foreach (var itm in global_var.path)
                {
                    if (global_var.stop)
                        break;

                    // The separator is normalized so the comparison is an exact string match with
                    // a selected path.
                    if (itm == dir_ns.FullName.Replace(Path.DirectorySeparatorChar, '\\'))
                    {
                        // Shows the subfolder's name in progress.
                        global_var.flder_nme = dir_ns.Name;

                        // Reuses an existing subfolder of that name, or creates it, so repeated
                        // runs into the same PST do not duplicate folders.
                        tempfolder = inboxfolder.GetSubFolder(dir_ns.Name);

                        if (tempfolder == null)
                        {
                            tempfolder = inboxfolder.AddSubFolder(dir_ns.Name);
                        }
                        else
                        {
                            tempfolder = inboxfolder.GetSubFolder(dir_ns.Name);
                        }

                        DirectoryInfo di = new DirectoryInfo(dir_ns.FullName + "\\");

                        // Lists this subdirectory's own .msg files.
                        FileInfo[] dir_nme_2 = di.GetFiles("*.msg");
                        string file_name = null;

                        if (dir_nme_2 != null)
                        {
                            // Progress restarts for each subfolder, with the maximum set to its
                            // message count.
                            int counter = 0;
                            global_var.item_count = counter;
                            global_var.prgs_max = dir_nme_2.Count();

                            foreach (var dirs in dir_nme_2)
                            {
                                if (global_var.stop)
                                    break;

                                while (global_var.pause == true)
                                {
                                    Application.DoEvents();
                                }

                                // Trial mode ends this subfolder at ten items.
                                if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                                {
                                    if (global_var.item_count < 10) { }
                                    else
                                    {
                                        break;
                                    }
                                }

                                file_name = dirs.Name;

                                global_var.file_nme = file_name;

                                // Loads the message straight from the .msg file as a MAPI message
                                // and adds it.
                                tempfolder.AddMessage(Aspose.Email.Mapi.MapiMessage.FromFile(itm + "\\" + file_name));

                                counter++;
                                global_var.item_count = counter;

                                // The size check uses pst_file_name, so after a split the new file
                                // is the one being measured.
                                if (global_var.split)
                                {
                                    double splSze = 0;

                                    // Measures save_path plus pst_file_name plus ".pst".
                                    System.IO.FileInfo fi = new System.IO.FileInfo(save_path + "\\" + pst_file_name + ".pst");

                                    if (global_var.split_size.Contains("MB"))
                                    {
                                        // Same unit parsing as in the top-level method.
                                        splSze = Convert.ToDouble(global_var.split_size.Replace(" MB", "")) * 1024 * 1024;
                                    }
                                    else if (global_var.split_size.Contains("GB"))
                                    {
                                        splSze = Convert.ToDouble(global_var.split_size.Replace(" GB", "")) * 1024 * 1024 * 1024;
                                    }

                                    if (fi.Length >= splSze)
                                    {
                                        // Drops any earlier "(n)" before the new number is added.
                                        // Example: "PST_x(1)" with counterp 2 becomes "PST_x(2)".
                                        string[] pst_name = pst_file_name.Split('(');
                                        pst_file_name = pst_name[0];
                                        pst_file_name = pst_file_name + "(" + counterp + ")";
                                        counterp++;
                                        // A PST created by an earlier split in this call is
                                        // disposed before the next one is created.
                                        if (pst != null)
                                            pst.Dispose();
                                        pst = PersonalStorage.Create(save_path + "\\" + pst_file_name + ".pst", FileFormatVersion.Unicode);

                                        // Recreates the top folder in the new PST, so the subtree
                                        // keeps the same root.
                                        inboxfolder = pst.RootFolder.GetSubFolder(root_flder);

                                        if (inboxfolder == null)
                                        {
                                            inboxfolder = pst.RootFolder.AddSubFolder(root_flder);
                                        }
                                        else
                                        {
                                            inboxfolder = pst.RootFolder.GetSubFolder(root_flder);
                                        }

                                        // Rebuilds the path from Root_path down to itm inside the
                                        // new PST and continues adding messages there.
                                        tempfolder = Separate_Pst(inboxfolder, Root_path, itm, 0);
                                    }
                                }

                            }
                        }
                        else
                        {
                            global_var.prgs_max = 0;

                            global_var.item_count = 0;
                        }

                        // Subdirectories are processed after this folder's messages.
                        DirectoryInfo[] sub_dirs = di.GetDirectories();

                        if (sub_dirs.Count() > 0)
                        {
                            // Recurses with the current subfolder as the parent and the current
                            // file name.
                            child_node_pst(sub_dirs, tempfolder, pst_file_name, save_path, root_flder, Root_path);
                        }
                    }
                }
            }

            // Disposes the split PST that this call created, completing its file.
            if (pst != null)
                pst.Dispose();
        }

        /// <summary>
        /// Walks the relative path from Root_path to itm, one segment per call, and gets or creates
        /// each segment as a subfolder. It returns the folder for the last segment. Example:
        /// Root_path "D:\mail\Inbox" and itm "D:\mail\Inbox\Work\Sub" create or reuse "Work" and
        /// then "Sub" under folder.
        /// </summary>
        public static FolderInfo Separate_Pst(FolderInfo folder, string Root_path, string itm, int counter)
        {
            // Removes the root prefix and its separator, leaving for example "Work\Sub".
            string curItm_path = itm.Replace(Root_path + "\\", "");

            // Segments of the relative path. counter indexes the one handled by this call.
            string[] p = curItm_path.Split('\\');

            // Checks whether the segment already exists under the current folder.
            FolderInfo fi = folder.GetSubFolder(p[counter]);

            if (fi == null)
            {
                // Creates the missing segment and descends into it.
                folder = folder.AddSubFolder(p[counter]);
            }
            else
            {
                // Descends into the existing segment.
                folder = folder.GetSubFolder(p[counter]);
            }

            counter++;

            // Recurses until every segment has been handled. The first call passes 0.
            if (counter < p.Length)
            {
                folder = Separate_Pst(folder, Root_path, itm, counter);
            }

            // Returns the innermost folder, where messages go.
            return folder;
        }
        #endregion
        #endregion

        #region for RTF
        /// <summary>
        /// Writes one .rtf per message in the same way as DOC_Conversion: the message is saved as
        /// HTML in the temp Html folder, a hidden Word instance embeds linked pictures and adds a
        /// text header, and the document is saved in Word's RTF format into the output tree.
        /// </summary>
        public static void RTF_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is set before the messages are loaded.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its RTF child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "RTF" + "\\");

            }

            // Base path for the .rtf output.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "RTF" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For doc file conversion
                string tempPath = Path.GetTempPath();

                // The temp Html folder, shared with the DOC and XPS conversions, is wiped for
                // every entry.
                if (Directory.Exists(tempPath + "Html" + "\\"))
                {
                    Directory.Delete(tempPath + "Html" + "\\", true);
                }

                Directory.CreateDirectory(tempPath + "Html" + "\\");

                tempPath = tempPath + "Html" + "\\";

                //For taking path name only
                string curItm_name;
                // Drive-root entries become empty and are skipped below.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {

                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // A failure in this entry, outside the Word step, ends its messages and is
                    // recorded.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Lists the folder's own .msg files.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Relative output folders for nested entries.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the output folder chain before any .rtf is written.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // Set by the naming branch and used by the Word step for the source HTML
                        // and the target .rtf.
                        FileInfo srcfile = null;
                        FileInfo destfile = null;

                        // One .rtf per message.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // Trial mode ends the entry at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            // Header values to print at the top of the RTF.
                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;
                            String sbj = mail_msg.Subject;
                            MailAddressCollection to = mail_msg.To;

                            // Placeholder sender for messages without a From address.
                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            // The subject text before the first "(" becomes the name source.
                            string[] sub_name = mail_msg.Subject.Split('(');


                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            string fname = itm_nme.Replace(".msg", "");

                            //Save as per users choice
                            if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(tempPath + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    // The temp HTML and the .rtf share one suffixed base name.
                                    srcfile = new System.IO.FileInfo(tempPath + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + ".rtf");
                                }

                                #endregion
                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date after the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".rtf");
                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".rtf");
                                }

                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // Sender address extracted from between the brackets when present.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".rtf");
                                }

                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                // Day-first date prefix.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".rtf");
                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                // Year-first date prefix.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".rtf");
                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                // Month-first date prefix.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".rtf");
                                }

                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".rtf");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".rtf");
                                }

                                #endregion
                            }

                            #region progress
                            // Progress is counted before Word runs, so a failed conversion still
                            // counts.
                            if (global_var.Is_File == true)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                            // A new Word process is started for every message.
                            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

                            Microsoft.Office.Interop.Word.Document wordDoc = new Microsoft.Office.Interop.Word.Document();

                            try
                            {

                                wordDoc = wordApp.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                                wordApp.Visible = false;

                                // Opens the temp HTML file as the source document.
                                wordDoc = wordApp.Documents.Open(srcfile.FullName);

                                wordDoc.Activate();

                                try
                                {
                                    // Linked pictures are embedded so the RTF does not depend on
                                    // the temp files.
                                    foreach (Microsoft.Office.Interop.Word.InlineShape image in wordDoc.InlineShapes)
                                    {
                                        if (image.LinkFormat != null)
                                        {
                                            try
                                            {
                                                image.LinkFormat.SavePictureWithDocument = true;
                                                image.LinkFormat.BreakLink();
                                            }
                                            catch (Exception ex1)
                                            {

                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                                // Inserts the header lines as plain text before the body.
                                wordDoc.Content.InsertBefore("From :" + frm + Environment.NewLine + "Sent :" + dt + Environment.NewLine + "To :" + to + Environment.NewLine + "Subject :" + sbj + Environment.NewLine + Environment.NewLine);
                                wordDoc.ActiveWindow.View.Type = Microsoft.Office.Interop.Word.WdViewType.wdPrintView;

                                // wdFormatRTF saves the document as Rich Text Format.
                                wordDoc.SaveAs(destfile.FullName, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatRTF);
                                wordDoc.Close(false);
                                wordApp.Quit();

                            }
                            catch (Exception ex)
                            {
                                // On failure, Word is closed and the message is skipped without an
                                // entry in failed.
                                try
                                {
                                    wordDoc.Close(false);
                                    wordApp.Quit();
                                }
                                catch (Exception)
                                {

                                }
                            }

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the entry and its error.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }

            }

            #endregion
            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }
        #endregion

        #region for XPS
        /// <summary>
        /// Produces one .xps per message. It first builds a .doc exactly as DOC_Conversion does,
        /// then has word_Xps export that .doc to XPS with a second Word instance, and finally
        /// deletes the .doc. Only the .xps files remain in the output tree.
        /// </summary>
        public static void XPS_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is set before the messages are loaded.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its XPS child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "XPS" + "\\");

            }

            // Base path for the intermediate .doc files and the final .xps files.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "XPS" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For doc file conversion
                string tempPath = Path.GetTempPath();

                // The shared temp Html folder is cleared for every entry.
                if (Directory.Exists(tempPath + "Html" + "\\"))
                {
                    Directory.Delete(tempPath + "Html" + "\\", true);
                }

                Directory.CreateDirectory(tempPath + "Html" + "\\");

                tempPath = tempPath + "Html" + "\\";

                //For taking path name only
                string curItm_name;
                // Drive-root entries are skipped after this reduction.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {

                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    FileInfo[] dir_nme = null;
                    string flder_to_save = null;
                    int counter = 0;

                    // Failures outside the Word steps end this entry and are recorded.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Lists the folder's own .msg files.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Relative output folders for nested entries.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the output folder chain.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        FileInfo srcfile = null;
                        FileInfo destfile = null;

                        // Each message passes through HTML, then .doc, then .xps.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // Trial mode ends the entry at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }

                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            // Header values printed into the intermediate document.
                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;
                            String sbj = mail_msg.Subject;
                            MailAddressCollection to = mail_msg.To;

                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            // The subject text before the first "(" becomes the name source.
                            string[] sub_name = mail_msg.Subject.Split('(');


                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            string fname = itm_nme.Replace(".msg", "");

                            //Save as per users choice
                            if (global_var.name_format == "Subject")
                            {
                                #region Subject
                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + ".html"))
                                {
                                    file_counter++;

                                    while (File.Exists(tempPath + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + "(" + file_counter + ")" + ".html");
                                    // destfile is a .doc here. word_Xps later derives the .xps
                                    // path from it.
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + ".doc");
                                }

                                #endregion
                            }
                            //////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "Sub + Date(d_m_y)")
                            {
                                #region Sub + Date(d_m_y)
                                // Day-month-year date after the subject.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + "(" + file_counter + ")" + ".doc");
                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb + sb_dt + ".doc");
                                }

                                #endregion

                            }///////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "F+S+D(y_m_d)")
                            {
                                #region F+S+D(y_m_d)
                                string fr_name;

                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                // Sender address from between the brackets when present.
                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + fr_name + sb.ToString() + sb_dt + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + fr_name + sb + sb_dt + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + fr_name + sb + sb_dt + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + fr_name + sb + sb_dt + ".doc");
                                }

                                #endregion

                            }////////////////////////////////////////////////////////////////////////////////////////////////

                            else if (global_var.name_format == "D+F+S(d_m_y)")
                            {
                                #region D+F+S(d_m_y)
                                // Day-first date prefix.
                                string sb_dt = dt.ToString("dd-MM-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");
                                }
                                #endregion
                            }/////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(y_m_d)")
                            {
                                #region D+F+S(y_m_d)
                                // Year-first date prefix.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }

                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");
                                }
                                #endregion
                            }////////////////////////////////////////////////////////////////////////////////////////////
                            else if (global_var.name_format == "D+F+S(m_d_y)")
                            {
                                #region D+F+S(m_d_y)
                                // Month-first date prefix.
                                string sb_dt = dt.ToString("MM-dd-yyyy");

                                string fr_name;

                                if (frm.ToString().Contains('<'))
                                {
                                    string[] address = frm.ToString().Split('<');

                                    fr_name = address[1].Replace(">", "");
                                }
                                else
                                {
                                    fr_name = frm.ToString();
                                }
                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + fr_name + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + fr_name + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + fr_name + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + fr_name + sb + ".doc");
                                }
                                #endregion
                            }
                            else if (global_var.name_format == "Date+Sub(y_m_d)")
                            {
                                #region Date+Sub(y_m_d)
                                // Date then subject.
                                string sb_dt = dt.ToString("yyyy-MM-dd");

                                //For doc file conversion
                                if (File.Exists(tempPath + sb_dt + sb.ToString() + ".html"))
                                {
                                    file_counter++;
                                    while (File.Exists(tempPath + sb_dt + sb.ToString() + "(" + file_counter + ")" + ".html"))
                                    {
                                        file_counter++;
                                    }
                                    mail_msg.Save(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + "(" + file_counter + ")" + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + "(" + file_counter + ")" + ".doc");

                                }
                                else
                                {
                                    mail_msg.Save(tempPath + sb_dt + sb + ".html", Aspose.Email.SaveOptions.DefaultHtml);

                                    srcfile = new System.IO.FileInfo(tempPath + sb_dt + sb + ".html");
                                    destfile = new System.IO.FileInfo(par_dir + "\\" + flder_to_save + "\\" + sb_dt + sb + ".doc");
                                }

                                #endregion
                            }
                            // The first Word process builds the .doc; word_Xps then starts another
                            // one for the export.
                            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

                            Microsoft.Office.Interop.Word.Document wordDoc = new Microsoft.Office.Interop.Word.Document();

                            try
                            {

                                wordDoc = wordApp.Documents.Add(Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                                wordApp.Visible = false;

                                // Opens the temp HTML as the source of the .doc.
                                wordDoc = wordApp.Documents.Open(srcfile.FullName);

                                wordDoc.Activate();

                                try
                                {
                                    // Linked pictures are embedded so the .doc and the .xps keep
                                    // their images.
                                    foreach (Microsoft.Office.Interop.Word.InlineShape image in wordDoc.InlineShapes)
                                    {
                                        if (image.LinkFormat != null)
                                        {
                                            try
                                            {
                                                image.LinkFormat.SavePictureWithDocument = true;
                                                image.LinkFormat.BreakLink();
                                            }
                                            catch (Exception ex1)
                                            {

                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                                // Header lines are inserted before the body, as in the DOC output.
                                wordDoc.Content.InsertBefore("From :" + frm + Environment.NewLine + "Sent :" + dt + Environment.NewLine + "To :" + to + Environment.NewLine + "Subject :" + sbj + Environment.NewLine + Environment.NewLine);
                                wordDoc.ActiveWindow.View.Type = Microsoft.Office.Interop.Word.WdViewType.wdPrintView;

                                // The .doc must be complete on disk before word_Xps opens it.
                                wordDoc.SaveAs(destfile.FullName, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument);

                                wordDoc.Close(false);
                                wordApp.Quit();

                            }
                            catch (Exception ex)
                            {
                                try
                                {
                                    wordDoc.Close(false);
                                    wordApp.Quit();
                                }
                                catch (Exception)
                                {

                                }
                            }

                            // Removes ".doc" to get the base path. word_Xps adds ".doc" to open
                            // the file and ".xps" to export it.
                            string destFileName = destfile.ToString().Replace(".doc", "");

                            //create xps file from doc file
                            word_Xps(destFileName);

                            #region progress
                            // Progress counts the message once its files have been produced.
                            if (global_var.Is_File == true)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                            //Delete doc file after conversion
                            System.IO.File.Delete(destFileName + ".doc");

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // Records the entry and its error.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }

            }

            #endregion
            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }

        /// <summary>
        /// Opens targetfile plus ".doc" in a new Word instance and exports it as targetfile plus
        /// ".xps". The document and Word are always closed in the finally block, and the runtime
        /// wrappers are released through garbage collection.
        /// </summary>
        public static void word_Xps(string targetfile)
        {
            // Create an instance of Word.exe.
            Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.Application();

            // Create variant for Documents.Open method
            Microsoft.Office.Interop.Word.Document wordDoc = new Microsoft.Office.Interop.Word.Document();

            // Documents.Open takes its arguments by reference as objects, so the path and the
            // missing value are boxed into object variables.
            object opath = targetfile + ".doc";
            object oMissing = Type.Missing;
            string oXPS = targetfile + ".xps";

            // XPS is selected as the fixed format, optimized for print, covering the whole
            // document.
            Microsoft.Office.Interop.Word.WdExportFormat oFormat = Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatXPS;
            bool oOpenAfterExport = false;
            Microsoft.Office.Interop.Word.WdExportOptimizeFor oOptimizeFor = Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint;
            Microsoft.Office.Interop.Word.WdExportRange oRange = Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument;
            // From and To are only read for page-range exports, so 0 is passed for both when
            // exporting the whole document.
            Int32 oFrom = 0;
            Int32 oTo = 0;
            // Exports the document content, keeps document properties and rights settings, and
            // creates bookmarks from Word bookmarks.
            Microsoft.Office.Interop.Word.WdExportItem oItem = Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent;
            bool oIncludeDocProps = true;
            bool oKeepIRM = true;
            Microsoft.Office.Interop.Word.WdExportCreateBookmarks oCreateBookmarks = Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateWordBookmarks;
            bool oDocStructureTags = true;
            bool oBitmapMissingFonts = true;
            // false means the export is not restricted to the PDF/A standard named by ISO 19005-1.
            bool oUseISO19005_1 = false;


            try
            {

                // Opens the .doc with all optional arguments left missing.
                wordDoc = wordApp.Documents.Open(ref opath, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);


                if (wordDoc != null)
                {
                    // Writes the .xps next to the .doc with the settings above.
                    wordDoc.ExportAsFixedFormat(oXPS, oFormat, oOpenAfterExport,
                                      oOptimizeFor, oRange, oFrom, oTo, oItem, oIncludeDocProps,
                                      oKeepIRM, oCreateBookmarks, oDocStructureTags, oBitmapMissingFonts, oUseISO19005_1,
                                      ref oMissing);
                }
            }
            catch (Exception ex)
            {
                // Only this specific message gets a dialog. Any other exception is ignored, and
                // the .doc is still deleted by the caller.
                if (ex.Message == "The export failed because this feature is not installed.")
                {
                    MessageBox.Show("If you are using Microsoft Office 2007 or lower version please install the adding of XPS", "BelvoTo BelvoTo MSG Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returning here still runs the finally block, so Word is closed.
                    return;
                }
            }

            finally
            {
                // Close the Word document and quit Word.
                // Doc has to be cast to type _Document so that it will find the
                // correct Close method.                
                if (wordDoc != null)
                {
                    ((Microsoft.Office.Interop.Word._Document)wordDoc).Close(ref oMissing, ref oMissing, ref oMissing);
                    // Clears the reference so the document wrapper can be collected.
                    wordDoc = null;
                }

                if (wordApp != null)
                {
                    ((Microsoft.Office.Interop.Word._Application)wordApp).Quit(ref oMissing, ref oMissing, ref oMissing);
                    // Clears the application reference for the same reason.
                    wordApp = null;
                }

                // Collecting and running finalizers twice lets the COM wrappers release Word, so
                // its process can exit after each export.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();

            }

        }
        #endregion

        #region for ZIMBRA
        /// <summary>
        /// Saves each message as an .eml file with its source base name into per-folder output
        /// directories. After all entries, each top-level output folder is packed into a .tgz
        /// archive and then deleted, so the run leaves one archive per top folder.
        /// </summary>
        public static void ZIMBRA_Conversion()
        {
            //Apply aspose license
            Aspose.Email.License license = new Aspose.Email.License();
            // The license is set before the messages are loaded.
            license.SetLicense("Aspose.Email.lic");
            

            string cur_dir = null;
            string par_dir = null;

            string stamp = DateTime.Now.ToString("dd-MM-yy HH-mm-ss-tt");
            string failed = "";

            //create main directory
            if (!Directory.Exists(global_var.destination + "\\" + "Belvoto" + stamp))
            {
                // Creates the stamped root with its Zimbra child folder.
                Directory.CreateDirectory(global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "Zimbra" + "\\");

            }

            // Base path. Its direct subfolders are the ones archived at the end.
            par_dir = global_var.destination + "\\" + "Belvoto" + stamp + "\\" + "Zimbra" + "\\";

            #region For creation of 
            // creating sub folder           
            foreach (var itm in global_var.path)
            {
                //For taking path name only
                string curItm_name;
                // Drive-root entries become empty and are skipped.
                if (itm.Contains(":"))
                {
                    curItm_name = itm.Remove(0, 3);

                    if (curItm_name.Contains("Users\\dev\\Desktop"))
                    {
                        curItm_name = curItm_name.Remove(0, 18);
                    }
                }
                else
                {
                    curItm_name = itm;
                }

                if (curItm_name != "")
                {
                    if (global_var.stop)
                        break;

                    string[] splt_of_path = null;

                    splt_of_path = itm.Split('\\');

                    string flder_to_save = null;
                    FileInfo[] dir_nme = null;
                    int counter = 0;

                    // A failure outside the per-message save ends this entry and is recorded.
                    try
                    {
                        if (global_var.Is_File == true)
                        {

                            //Get saved File Name
                            string f_nm = itm.Substring(itm.LastIndexOf("\\"));

                            //Get Folder name from conficted path of saved file
                            DirectoryInfo Di = new DirectoryInfo(itm.Replace(f_nm, "") + "\\");

                            //Remove leading backslash from saved file
                            f_nm = f_nm.Remove(0, 1);

                            //Get all saved files
                            dir_nme = Di.GetFiles(f_nm);

                            global_var.flder_nme = global_var.Selected_Node;

                            flder_to_save = global_var.Selected_Node;

                            global_var.prgs_max = global_var.path.Count();
                        }
                        else
                        {

                            DirectoryInfo di = new DirectoryInfo(itm + "\\");

                            // Lists the folder's own .msg files.
                            dir_nme = di.GetFiles("*.msg");

                            global_var.prgs_max = dir_nme.Count();

                            global_var.item_count = counter;

                            global_var.flder_nme = splt_of_path[splt_of_path.Length - 1];

                            // Nested entries under cur_dir go inside their top folder, so they end
                            // up in the same archive.
                            if (cur_dir == null || !itm.Contains(cur_dir))
                            {
                                cur_dir = itm;
                                flder_to_save = splt_of_path[splt_of_path.Length - 1];
                            }
                            else
                            {

                                string[] lastFldr = cur_dir.Split('\\');
                                string searchPath = cur_dir.Replace("\\" + lastFldr[lastFldr.Length - 1], "");
                                flder_to_save = itm.Replace(searchPath + "\\", "");
                            }
                        }

                        // Creates the output folder chain.
                        Directory.CreateDirectory(par_dir + "\\" + flder_to_save + "\\");

                        string itm_nme = "";

                        //Get all file one by one
                        int file_counter = 0;

                        // Every message is saved with its original base name, whatever name_format
                        // says.
                        foreach (var dirs in dir_nme)
                        {
                            if (global_var.stop)
                                break;

                            while (global_var.pause == true)
                            {
                                Application.DoEvents();
                            }
                            // Trial mode ends the entry at ten items.
                            if (global_var.lic == "ZGVtbw" || global_var.lic == "Expired")
                            {
                                if (global_var.item_count < 10) { }
                                else
                                {
                                    break;
                                }
                            }
                            StringBuilder sb = new StringBuilder();

                            //Current item full name
                            itm_nme = dirs.Name;

                            //For global variable
                            global_var.file_nme = itm_nme;

                            //Create new mail message instance
                            Aspose.Email.MailMessage mail_msg = null;

                            //Load saved message in mail message
                            if (global_var.Is_File == true)
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm);
                            }
                            else
                            {
                                mail_msg = Aspose.Email.MailMessage.Load(itm + "\\" + itm_nme);
                            }

                            DateTime dt = mail_msg.Date;
                            MailAddress frm = mail_msg.From;

                            if (frm == null)
                            {
                                frm = "blank@domain.com";
                            }


                            string[] sub_name = mail_msg.Subject.Split('(');

                            foreach (char c in sub_name[0])
                            {
                                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_' || c == ' ' || c == '-')
                                    sb.Append(c);
                            }

                            // Source base name, used for the .eml name.
                            string fname = itm_nme.Replace(".msg", "");

                            // A failed save of one message is ignored. That message is still
                            // counted and the loop continues.
                            try
                            {
                                // The duplicate check is made against .eml files already in the
                                // output folder.
                                if (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + ".eml"))
                                {
                                    file_counter++;

                                    while (File.Exists(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".eml"))
                                    {
                                        file_counter++;
                                    }
                                    // Writes the message as EML under the suffixed name.
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + "(" + file_counter + ")" + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                                else
                                {
                                    mail_msg.Save(par_dir + "\\" + flder_to_save + "\\" + fname + ".eml", Aspose.Email.SaveOptions.DefaultEml);

                                }
                            }
                            catch
                            {
                            }

                            #region progress
                            // Progress advances after each message.
                            if (global_var.Is_File == true)
                            {
                                file_count = file_count + 1;
                                global_var.item_count = file_count;
                            }
                            else
                            {
                                counter = counter + 1;
                                global_var.item_count = counter;
                            }

                        }
                        #endregion
                    }

                    catch (Exception ex)
                    {
                        // Records the entry and its error.
                        failed += Environment.NewLine + itm + ": " + ex.Message;
                    }
                }
            }
            #endregion

            DirectoryInfo outDir = new DirectoryInfo(par_dir);

            // Only direct subfolders of par_dir are archived. Nested folders are included inside
            // them.
            DirectoryInfo[] arr = outDir.GetDirectories();

            foreach (DirectoryInfo dir in arr)
            {
                // Example: the folder "Inbox" becomes "Inbox.tgz" next to it.
                CreateTarGZ(dir.FullName + ".tgz", dir.FullName);
                // The source folder is deleted once its archive has been written, leaving only
                // .tgz files.
                Directory.Delete(dir.FullName, true);
            }
            // Report, then reset the shared counters.
            ShowResult(failed);
            global_var.item_count = 0;

            file_count = 0;

            global_var.frm_close = false;
        }

        /// <summary>
        /// Packs sourcepath into a gzipped tar file at destpath. The folder becomes the top entry,
        /// its contents follow recursively, and entry names start at the folder rather than at the
        /// drive root.
        /// </summary>
        public static void CreateTarGZ(string destpath, string sourcepath)
        {
            // The using blocks close the tar archive, the gzip stream and the file in reverse
            // order of opening, so the archive is complete when the method returns.
            using (FileStream destinationStream = File.Create(destpath))
            {

                // Output written to the file is gzip-compressed.
                using (ICSharpCode.SharpZipLib.GZip.GZipOutputStream zipStream = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(destinationStream))
                {
                    using (ICSharpCode.SharpZipLib.Tar.TarArchive tarStream =
                            ICSharpCode.SharpZipLib.Tar.TarArchive.CreateOutputTarArchive(zipStream))
                    {
                        // RootPath is the tar-style name of the parent directory. TarArchive
                        // strips it from each entry name, so entries start at the folder itself.
                        tarStream.RootPath = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(Path.GetDirectoryName(sourcepath)).Name;
                        // Add the folder with its contents
                        ICSharpCode.SharpZipLib.Tar.TarEntry tarEntry = ICSharpCode.SharpZipLib.Tar.TarEntry.CreateEntryFromFile(sourcepath);
                        // The top entry is named after the folder only, without its parent path.
                        tarEntry.Name = Path.GetFileName(sourcepath);
                        // The true argument adds the folder's contents recursively.
                        tarStream.WriteEntry(tarEntry, true);

                    }
                }
            }
        }

        #endregion
    }
}
