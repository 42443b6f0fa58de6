using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Окружность внутреннего (условного) диаметра для автоматической прорисовки
    /// Перемещения и изменения размеров НЕ обрабатываются
    /// </summary>
    public class CircNuclear_Alt : CircNuclear
    {
        public override void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            base.lbl_MouseMove(sender, e);
        }
        public CircNuclear_Alt(DrawingShapes frm, log_describe l_d) : base(frm, l_d){}
    }
}
