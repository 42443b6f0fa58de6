using System.Drawing;
using System.Windows.Forms;

namespace CutLog.Forms
{
    /// <summary>Тонкая линия под парой полосок одного размера в отчете по складу</summary>
    public class chartline : Control
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(Pens.Gray, 0, Height / 2, Width, Height / 2);
        }
    }
}
