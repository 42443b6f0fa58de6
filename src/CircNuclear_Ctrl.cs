using System;
using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Окружность внутреннего (условного) диаметра для управления
    /// Перемещения и изменения размеров обрабатываются
    /// </summary>
    public class CircNuclear_Ctrl : CircNuclear
    {
        public override void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            base.lbl_MouseMove(sender, e);

            if (isResizing)
            {
                //записываем новое значение диаметра внутренней окружности и передаем для отображения
                log_d.d_nuclear = (int)Math.Round(diameter_ / thisform.scale, 0);
                // Same integer halving as the sapwood circle, e.g. 301 shows 150.
                thisform.mm_nuclear.Value = (decimal)(log_d.d_nuclear / 2);
            }
        }
        public CircNuclear_Ctrl(DrawingShapes frm, log_describe l_d) : base(frm, l_d){}
    }
}
