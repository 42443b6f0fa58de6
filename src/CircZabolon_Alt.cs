using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Окружность внешнего диаметра заболони для автоматической прорисовки
    /// Перемещения и изменения размеров НЕ обрабатываются
    /// </summary>
    public class CircZabolon_Alt : CircZabolon
    {
        public override void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            // Only forwards to the base handler, so a resize here never writes back to log_d.
            base.lbl_MouseMove(sender, e);
        }
        public CircZabolon_Alt(DrawingShapes frm, log_describe l_d) : base(frm, l_d){}
    }
}
