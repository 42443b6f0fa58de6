/*
 * Fills the whole client area with the colour clr on every paint, so a bar's size and position
 * alone decide what it shows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CutLog.Forms
{
    /// <summary>Полоска диаграммы отчета по складу, залитая цветом clr</summary>
    public class chart1 : Control
    {
        public Color clr;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SolidBrush brush = new SolidBrush(clr);
            e.Graphics.FillRectangle(brush, ClientRectangle);
            brush.Dispose();
        }
    }
}
