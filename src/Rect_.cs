/*
 * Places and moves one board of a cutting map on the DrawingShapes form. Sizes are kept doubled,
 * and OnRes_Form turns them into pixels with the form's scale and centre, both at construction and
 * on every form resize. A mouse press selects the board and starts a drag, and the press also
 * clears the selection of the form's previous SelectedRect. On release, lbl_MouseUp rounds the
 * pixel place back to doubled units and snaps it with stick when that is switched on. It then lays
 * the board out again, writes leftx, topx and turn into row ind of moving, and refreshes the real
 * length and the two yield labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Доска на карте раскроя. Размеры и координаты удвоены, как в log_describe: left и top - левый
    /// верхний угол от центра бревна (x вправо, y вверх); ind - строка доски в form.moving.
    /// </summary>
    public class Rect_ : Control
    {
        public DrawingShapes thisform;
        public double left;
        public double top;
        public int h;
        public int w;
        public int l;
        public int hp;
        public int wp;
        public int lp;
        public double stoim;
        public int nn_mov;
        public int ind;
        public bool turn;
        public bool select = false;
        public int l_real;

        int clickOffsetX;
        int clickOffsetY;
        bool isDragging = false;

        /// <summary>h, w и l - в единицах mov (хранятся удвоенными)</summary>
        public Rect_(double leftx, double topx, int h, int w, int l, int hp, int wp, int lp, double stoim, int nn_mov, int nn_moving, int ind, bool turn, DrawingShapes form)
        {
            thisform = form;
            left = leftx;
            top = topx;
            // Sizes are doubled here, so an h of 25 becomes 50, and OnPaint halves them again for
            // the label. hp, wp and lp are kept as passed.
            this.h = 2 * h;
            this.w = 2 * w;
            this.l = 2 * l;
            this.hp = hp;
            this.wp = wp;
            this.lp = lp;
            this.stoim = stoim;
            this.nn_mov = nn_mov;
            this.ind = ind;
            this.turn = turn;

            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
            UpdateStyles();

            //привязка к изменению размера формы, как у окружностей
            thisform.Resize += OnRes_Form;
            MouseDown += new MouseEventHandler(lbl_MouseDown);
            MouseMove += new MouseEventHandler(lbl_MouseMove);
            MouseUp += new MouseEventHandler(lbl_MouseUp);
            // The first layout runs at once, so the board has its pixel size and place before it
            // is shown.
            OnRes_Form(null, null);
        }

        /// <summary>Размер и место в пикселях по масштабу и центру формы</summary>
        public void OnRes_Form(object sender, EventArgs e)
        {
            int ww = (int)Math.Round(w * thisform.scale, 0);
            int hh = (int)Math.Round(h * thisform.scale, 0);
            // перевернутая доска меняет ширину и высоту местами
            if (turn) Size = new Size(hh, ww);
            else Size = new Size(ww, hh);
            // Model y points up and screen y points down, so top is subtracted: with scale 2,
            // cent_top 300 and top 40, Top is 220.
            Left = thisform.cent_left + (int)Math.Round(left * thisform.scale, 0);
            Top = thisform.cent_top - (int)Math.Round(top * thisform.scale, 0);
        }

        // выбор доски мышкой и начало перетаскивания
        public void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Only a previously selected board that is not this one is cleared and repainted.
            if (thisform.SelectedRect != null && thisform.SelectedRect != this)
            {
                thisform.SelectedRect.select = false;
                thisform.SelectedRect.Invalidate();
            }
            thisform.SelectedRect = this;
            select = true;
            Invalidate();
            clickOffsetX = e.X;
            clickOffsetY = e.Y;
            isDragging = true;
        }

        public void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // e.X and e.Y are relative to this control, which moves with the cursor, so the
                // offset from the press point gives each step of the move.
                Left += e.X - clickOffsetX;
                Top += e.Y - clickOffsetY;
            }
        }

        /// <summary>
        /// Конец перемещения (мышью или стрелками): координаты из пикселей, автоприклеивание,
        /// запись в moving, реальная длина и проценты выхода
        /// </summary>
        public void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
            // Pixels go back to doubled units rounded to whole numbers, and the OnRes_Form call
            // below puts the control onto that grid.
            left = Math.Round((Left - thisform.cent_left) / thisform.scale, 0);
            top = Math.Round((thisform.cent_top - Top) / thisform.scale, 0);
            if (thisform.автоприклеивание) stick();
            OnRes_Form(null, null);

            // These columns get the same doubled units that left and top hold.
            thisform.moving.Rows[ind]["leftx"] = left;
            thisform.moving.Rows[ind]["topx"] = top;
            thisform.moving.Rows[ind]["turn"] = turn;

            bool inside = false;
            // l_real depends on where the board now sits in the log, and OnPaint shows it when it
            // is shorter than l.
            l_real = CutLogDatabase.GetLengthReal(ref inside, thisform.log_d, top, left, h, w, l, turn);
            double exzachet = 0;
            double exfact = 0;
            thisform.GetOutPercent(ref exzachet, ref exfact);
            thisform.label6.Text = "Зачетный процент выхода " + exzachet.ToString("F02");
            thisform.label9.Text = "Фактический процент выхода " + exfact.ToString("F02");
            Invalidate();
        }

        /// <summary>
        /// Зазор до стороны соседней доски меньше двух пропилов становится ровно одним пропилом
        /// </summary>
        private void stick()
        {
            // W and H are the extents along x and y, and a turned board swaps them as in
            // OnRes_Form.
            int W = turn ? h : w; // по x
            int H = turn ? w : h; // по y
            int kerf = thisform.w_cutt;
            bool sx = false;
            // sx and sy allow at most one snap per axis, so the first matching neighbour in
            // Controls order wins.
            bool sy = false;
            foreach (Control c in thisform.Controls)
            {
                Rect_ r = c as Rect_;
                if (r == null || r == this) continue;
                int rW = r.turn ? r.h : r.w;
                int rH = r.turn ? r.w : r.h;
                // соседи слева и справа (перекрываются по высоте)
                if (!sx && top - H < r.top && r.top - rH < top)
                {
                    double gap = r.left - (left + W);
                    // A gap to the right of at least 0 and below 2·kerf becomes exactly kerf: with
                    // kerf 4, W 50, r.left 60 and left 4, the gap is 6 and left becomes 6.
                    if (gap >= 0 && gap < 2 * kerf) { left = r.left - W - kerf; sx = true; }
                    gap = left - (r.left + rW);
                    if (!sx && gap >= 0 && gap < 2 * kerf) { left = r.left + rW + kerf; sx = true; }
                }
                // соседи сверху и снизу (перекрываются по ширине)
                if (!sy && left < r.left + rW && r.left < left + W)
                {
                    double gap = (r.top - rH) - top;
                    // Here r lies above this board, and the next test handles r lying below it.
                    if (gap >= 0 && gap < 2 * kerf) { top = r.top - rH - kerf; sy = true; }
                    gap = (top - H) - r.top;
                    if (!sy && gap >= 0 && gap < 2 * kerf) { top = r.top + H + kerf; sy = true; }
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // выбранная доска красная
            if (select) e.Graphics.FillRectangle(Brushes.Red, 0, 0, Width - 1, Height - 1);
            Pen brd = new Pen(select ? Color.Red : Color.Gray, 1);
            e.Graphics.DrawRectangle(brd, new Rectangle(0, 0, Width - 1, Height - 1));
            string space;
            if (turn) space = "\n";
            else space = " ";
            // длина - реальная, если доска выходит короче
            int len = (l_real > 0 && l_real < l) ? l_real : l;
            // Values are halved back to the units passed to the constructor, and a turned board
            // puts each size on its own line.
            string str = (h / 2).ToString() + " x" + space + (w / 2).ToString() + " x" + space + (len / 2).ToString();
            Font fnt = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush wrt = new SolidBrush(select ? Color.White : Color.Green);
            e.Graphics.DrawString(str, fnt, wrt, 1.0F, 1.0F);
            fnt.Dispose();
            brd.Dispose();
            wrt.Dispose();
        }
    }
}
