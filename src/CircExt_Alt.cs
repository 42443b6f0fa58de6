using System;

namespace CutLog
{
    /// <summary>
    /// Внешняя окружность с масштабом всегда 1
    /// </summary>
    public class CircExt_Alt : CircExt
    {
        public override void OnRes_Form(object sender, EventArgs e)
        {
            //диаметр внешней окружности в 'пикселях' на панели кругляка
            ExtScale = 1;

            // Recomputed on every resize so the outer circle stays 30 px above the main panel's
            // top and 90 px right of its right edge.
            thisform.cent_top = Program.SizesWindow.panel1.Top - 30;
            thisform.cent_left = Program.SizesWindow.panel1.Left + Program.SizesWindow.panel1.Width + 90;

            // With ExtScale fixed at 1, the pixel diameter equals diameter_ext, e.g. 300 gives 300
            // px.
            diameter_ = (int)Math.Round(thisform.diameter_ext * ExtScale, 0);
            line_from_center = (int)Math.Round(koef_line_from_center * diameter_, 0);

            // The client area is 2 px wider than the circle, e.g. 300 gives 302x302.
            this.ClientSize = new System.Drawing.Size(diameter_ + 2, diameter_ + 2);

            // Subtracts half the width so the form is centred on cent_left and cent_top.
            this.Left = thisform.cent_left - (int)Math.Round(this.Width / 2.0, 0);
            this.Top = thisform.cent_top - (int)Math.Round(this.Width / 2.0, 0);
        }
        public CircExt_Alt(DrawingShapes frm, log_describe l_d) : base(frm, l_d){}
    }
}
