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
            TextBox box = new TextBox();
            box.Multiline = true;
            box.ReadOnly = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.Dock = DockStyle.Fill;
            box.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            Controls.Add(box);
        }
    }
}
