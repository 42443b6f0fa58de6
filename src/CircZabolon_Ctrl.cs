using System;
using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Окружность внешнего диаметра заболони для управления
    /// Перемещения и изменения размеров обрабатываются
    /// </summary>
    public class CircZabolon_Ctrl : CircZabolon
    {
        public override void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            base.lbl_MouseMove(sender, e);

            if (isResizing)
            {
                //записываем новое значение диаметра заболони и передаем для отображения
                log_d.d_zabolon = (int)Math.Round(diameter_ / thisform.scale, 0);
                // Integer halving drops odd remainders, e.g. 301 shows radius 150. NumericUpDown
                // throws if this falls outside its Minimum or Maximum.
                thisform.mm_zabolon.Value = (decimal)(log_d.d_zabolon / 2);
            }
        }
        public CircZabolon_Ctrl(DrawingShapes frm, log_describe l_d) : base(frm, l_d){}
    }
}
