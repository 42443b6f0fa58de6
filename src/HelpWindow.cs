/*
 * Builds a help window owned by the given form and centred on it, whose only control is a
 * read-only rich text box filling a client area of the requested size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CutLog
{
    /// <summary>Окно справки формы: текст только для чтения</summary>
    public class HelpWindow : Form
    {
        public HelpWindow(Form owner, string text, int width, int height)
        {
            Owner = owner;
            Text = "Справка";
            ClientSize = new Size(width, height);
            StartPosition = FormStartPosition.CenterParent;
            RichTextBox box = new RichTextBox();
            box.ReadOnly = true;
            box.Dock = DockStyle.Fill;
            box.Text = text;
            Controls.Add(box);
        }
    }
}
