using System.Drawing;
using System.Windows.Forms;

namespace CutLog.Forms
{
    /// <summary>Надпись диаграммы отчета по складу: текст txt цветом clr, размер шрифта sz</summary>
    public class charttext : Control
    {
        public string txt;
        public Color clr;
        public float sz;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font fnt = new Font("Arial", sz);
            SolidBrush brush = new SolidBrush(clr);
            e.Graphics.DrawString(txt, fnt, brush, 0, 0);
            brush.Dispose();
            fnt.Dispose();
        }
    }
}
