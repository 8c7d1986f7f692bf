/*
 * The program's messages. Inside namespace MSG_Export this class stands for Windows Forms'
 * MessageBox. The conversions run on Form_Progress's worker thread: a message that they show is
 * shown on the progress window's thread instead, since under Mono's Windows Forms two threads that
 * draw at once (both through libgdiplus) can corrupt its memory or hang it. Every other message
 * goes straight to Windows Forms' MessageBox.
 */
using System;
using System.Windows.Forms;

namespace MSG_Export
{
    static class MessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Form_Progress progress = Form_Progress.open;
            if (progress != null && progress.InvokeRequired)
            {
                return (DialogResult)progress.Invoke(new Func<DialogResult>(() => Show(text, caption, buttons, icon)));
            }
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
