// Stand-in for the host program's SajetClass.SajetCommon: its message box, its language lookup
// (here every text is English, as written) and the version shown in a screen's title.
using System.Windows.Forms;

namespace SajetClass
{
    public static class SajetCommon
    {
        public static string g_sFileVersion = typeof(SajetCommon).Assembly.GetName().Version.ToString();

        /// <summary>
        /// Shows the text and returns the answer. iType: -1 information, 0 warning, 1 error,
        /// 2 a Yes/No question.
        /// </summary>
        public static DialogResult Show_Message(string sText, int iType)
        {
            switch (iType)
            {
                case -1:
                    return MessageBox.Show(sText, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                case 0:
                    return MessageBox.Show(sText, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                case 2:
                    return MessageBox.Show(sText, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                default:
                    return MessageBox.Show(sText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static string SetLanguage(string sText)
        {
            return sText;
        }

        public static string SetLanguage(string sText, int iType)
        {
            return sText;
        }

        /// <summary>
        /// Gives every control, and every item of a control's context menu, its text in the user's
        /// language. A text is set only where the language changes it, so no TextChanged is raised
        /// for nothing.
        /// </summary>
        public static void SetLanguageControl(Control control)
        {
            if (SetLanguage(control.Text) != control.Text) control.Text = SetLanguage(control.Text);
            if (control.ContextMenuStrip != null)
                SetLanguageItems(control.ContextMenuStrip.Items);
            foreach (Control child in control.Controls)
                SetLanguageControl(child);
        }

        static void SetLanguageItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = SetLanguage(item.Text);
                if (item is ToolStripMenuItem)
                    SetLanguageItems(((ToolStripMenuItem)item).DropDownItems);
            }
        }
    }
}
