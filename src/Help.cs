/*
 * Shows Readme.rtf in a read-only RichTextBox that fills a centred help form, or a message box if
 * the file cannot be loaded.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CutLog
{
    public class Help : Form
    {

        private IContainer components = null;

        public Help()
        {
            InitializeComponent();
            
            RichTextBox rich = new RichTextBox();
           
            rich.ReadOnly = true;
            rich.Dock = DockStyle.Fill;

            try
            {
                // The relative name resolves against the process's current working directory; any
                // exception is caught, and the box is still added, empty.
                rich.LoadFile("Readme.rtf");
            }

            catch
            {
                MessageBox.Show("Не найден файл readme.rtf");
            }

            this.Controls.Add(rich);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Help));
            this.SuspendLayout();
            // 
            // Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 748);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Help";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Help";
            this.ResumeLayout(false);

        }
    }
}
