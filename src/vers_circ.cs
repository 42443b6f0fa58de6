/*
 * Draws one cutting variant of a log as a circular cross-section, with the cut pieces laid over it
 * as rectangles. The vers_circ constructor loads the rows for one task, diameter and version into
 * the caller's table. It asks CutLogDatabase.GetLengthReal for each piece's real length and adds a
 * Rect_vers to the parent vers_panel for every piece whose length is positive. Mouse events from
 * the circle and from each rectangle go to the panel's handlers. changevariant saves this version
 * as the chosen one, then rebuilds the form's drawing while keeping the panel where it was.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace CutLog
{
    public class vers_circ : Control
    {
        /// <summary>
        /// Version number this circle shows; changevariant writes it into the form's log and its
        /// circ row.
        /// </summary>
        public int vers;
        public vers_panel thisparent;
        private SolidBrush brw = new SolidBrush(Color.White);
        /// <summary>
        /// Fill colour read by OnPaint on every repaint.
        /// </summary>
        public Color selectcolor = Color.White;
        /// <summary>
        /// Overwritten with 64 in the constructor; half of it becomes the left offset.
        /// </summary>
        public int margin = 0;
        /// <summary>
        /// log_d_.d_main must be non-zero, because scale divides by it. The caller's mvn table is
        /// cleared and refilled, so afterwards it holds only this version's rows.
        /// </summary>
        public vers_circ(vers_panel thispar, int vrs, log_describe log_d_, int nn_task, DataTable mvn, SQLiteDataAdapter admvn)
        {
            thisparent = thispar;
            this.BackColor = Color.White;
            vers = vrs;
            margin = 64;
            // The circle is a square control 64 px narrower than the panel and placed below the
            // panel's current height; for a 300 px panel it is 236 px wide with Left 32.
            this.Width = thisparent.Width - margin;
            this.Height = this.Width;
            this.Top = thisparent.Height + margin / 2;
            this.Left = margin / 2;
            // Pixels per diameter unit; a 236 px circle with d_main 472 gives 0.5.
            double scale = (double)this.Width / log_d_.d_main;

            mvn.Clear();
            // circ keeps half the diameter, so the join matches moving.d_main against
            // 2*circ.d_main. The '?' placeholders are bound by position.
            admvn.SelectCommand = new SQLiteCommand(@"SELECT
                                                         moving.nn,
                                                        moving.d_main,
                                                        IIF(tasks.checked_zabolon = false, moving.d_main, moving.d_main*tasks.percent_zabolon/100) AS mm_zabolon,
                                                        2*circ.d_ext as d_ext,
                                                        circ.v,
                                                        circ.vers as mvers,
                                                        circ.l as llog,
                                                        moving.vers,
                                                        mov.h, mov.w, mov.l,mov.stoim, mov.ch,
                                                        moving.topx, moving.leftx,moving.turn                                                
                                                        FROM (( moving 
			                                                inner join mov on moving.nn_mov = mov.nn )
                               	                                inner join tasks on  moving.nn_task = tasks.nn)
				                                                inner join circ  on  moving.nn_task = circ.nn_task and moving.d_main = 2*circ.d_main
                                                        where  moving.nn_task = ? and moving.d_main = ? and moving.vers = ?",
                 CutLogDatabase.connection);
            // The parameters must be added in the order nn_task, d_main, vers to match the
            // placeholders.
            admvn.SelectCommand.Parameters.Add("nn_task",
                    DbType.Int32).Value = nn_task;
            admvn.SelectCommand.Parameters.Add("d_main",
                      DbType.Int32).Value = log_d_.d_main;
            admvn.SelectCommand.Parameters.Add("vers",
                            DbType.Int32).Value = vrs;
            admvn.Fill(mvn);
            int hr, wr, lr, lcorr;
            double topx, leftx;
            bool turn;
            Rect_vers ww_;

            int i = 0;
            while (i < mvn.Rows.Count)
            {
                // Each value goes through a string before conversion, so a null column becomes an
                // empty string, which Convert.ToInt32 rejects with an exception.
                hr = Convert.ToInt32(mvn.Rows[i]["h"].ToString());
                wr = Convert.ToInt32(mvn.Rows[i]["w"].ToString());
                lr = Convert.ToInt32(mvn.Rows[i]["l"].ToString());
                topx = Convert.ToDouble(mvn.Rows[i]["topx"].ToString());
                leftx = Convert.ToDouble(mvn.Rows[i]["leftx"].ToString());
                turn = Convert.ToBoolean(mvn.Rows[i]["turn"].ToString());
                bool success = true;
                // GetLengthReal receives doubled dimensions and the panel's log_d. Its result is
                // halved for Rect_vers, which doubles it again.
                lcorr = CutLogDatabase.GetLengthReal(ref success, thisparent.log_d, topx, leftx, 2 * hr, 2 * wr, 2 * lr, turn);
                if (lcorr <= 0) { i++; continue; }

                ww_ = new Rect_vers(leftx, topx, hr, wr, lr, lcorr / 2, turn, this, scale);
                // Rectangles belong to the panel, not the circle, and are brought to the front so
                // they draw over it.
                thisparent.Controls.Add(ww_);
                ww_.BringToFront();

                i++;
            }

            this.MouseDown += new MouseEventHandler(thisparent.lbl_MouseDown);
            this.MouseMove += new MouseEventHandler(thisparent.lbl_MouseMove);
            this.MouseUp += new MouseEventHandler(thisparent.lbl_MouseUp);

        }
        /// <summary>
        /// Has a mouse-handler signature but uses neither argument. It stores the version, updates
        /// the circ row found from dr_circ[0], and saves it through adapt_circ before redrawing.
        /// </summary>
        public void changevariant(object sender, MouseEventArgs e)
        {
            thisparent.thisform.log_d.vers = vers;

            int index = thisparent.thisform.circ.Rows.IndexOf(thisparent.thisform.dr_circ[0]);
            thisparent.thisform.circ.Rows[index]["vers"] = vers;
            CutLogDatabase.adapt_circ.Update(thisparent.thisform.circ);
            int vpTop = thisparent.thisform.vp.Top;
            int vpLeft = thisparent.thisform.vp.Left;
            thisparent.thisform.remove_controls_old();

            // Scans from the end and disposes only the first Label whose text starts with that
            // character, then stops.
            for (int i = thisparent.thisform.Controls.Count - 1; i >= 0; i--)
            {
                if (thisparent.thisform.Controls[i].GetType().Name.Substring(0, 5) == "Label")
                {
                    Label  lbl = (Label)thisparent.thisform.Controls[i];
                    if(lbl.Text.Substring(0,1) == "С")
                    {
                        thisparent.thisform.Controls[i].Dispose();
                        break;
                    }
                    
                }
            }

            // The rebuild is followed by restoring vp's saved position, so the panel ends up where
            // it was before the reload.
            thisparent.thisform.DrawingShapes_Load(null, null);
            thisparent.thisform.vp.Top = vpTop;
            thisparent.thisform.vp.Left = vpLeft;

        }
        /// <summary>
        /// The pen is made and disposed on every paint, while the brush is kept in brw and only
        /// recoloured. The ellipse is inset by 1 px.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen brd = new Pen(Color.Black, 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(brd, new Rectangle(1, 1, Width - 2, Height - 2));
            brw.Color = selectcolor;
            e.Graphics.FillEllipse(brw, new Rectangle(1, 1, Width - 2, Height - 2));
            brd.Dispose();
        }
    }

    /// <summary>
    /// One cut piece, sized and placed by the scale its vers_circ passes in.
    /// </summary>
    public class Rect_vers : Control
    {
        public vers_circ thisparent;
        public double left;
        public double top;
        public int MovId;
        public int nn_moving;
        public int Index;
        public int WidthMm;
        public int HeightMm;
        public int LengthMm;
        public int l_real;
        public int PartHeight;
        public int PartWidth;
        public int PartLength;
        public bool turn;
        public double stoim;
        protected bool HasBackground = false;
        public Rect_vers(double lft, double tp, int h_, int w_, int l_, int lreal_, bool trn, vers_circ thisparent_, double scale)
        {
            thisparent = thisparent_;
            // Inputs are half-values, as in the query; they are stored doubled and halved again
            // when the label is drawn.
            WidthMm = 2 * w_;
            HeightMm = 2 * h_;
            LengthMm = 2 * l_;
            l_real = 2 * lreal_;
            turn = trn;
            left = lft;
            top = tp;
            // With WidthMm 100 and scale 0.5, ww is 50. A turned piece swaps width and height, and
            // the extra pixel keeps the right and bottom border inside the control.
            int ww = (int)Math.Round(WidthMm * scale, 0);
            int hh = (int)Math.Round(HeightMm * scale, 0);

            if (turn) this.ClientSize = new Size(hh + 1, ww + 1);
            else this.ClientSize = new Size(ww + 1, hh + 1);

            // left and top are offsets from the circle's centre, with top growing upward, which is
            // why it is subtracted. For a 236 px circle, left -50 and scale 0.5, Left = 32 + 118 -
            // 25 = 125. Width / 2 is integer division.
            Left = thisparent.margin / 2 + (int)Math.Round(thisparent.Width / 2 + left * scale, 0);
            Top = thisparent.Top + (int)Math.Round(thisparent.Height / 2 - top * scale, 0);

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // Color.Transparent as BackColor is accepted only after SupportsTransparentBackColor
            // is set.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.UpdateStyles();

            this.MouseDown += new MouseEventHandler(thisparent.thisparent.lbl_MouseDown);
            this.MouseMove += new MouseEventHandler(thisparent.thisparent.lbl_MouseMove);
            this.MouseUp += new MouseEventHandler(thisparent.thisparent.lbl_MouseUp);




        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen brd = new Pen(Color.Gray, 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.DrawRectangle(brd, new Rectangle(0, 0, Width - 1, Height - 1));
            string str, space;
            if (turn) space = "\n";
            else space = " ";

            Font fnt = new Font("Arial", 6, FontStyle.Bold);
            SolidBrush wrt = new SolidBrush(Color.Green);
            // Text is drawn only when the real length equals the nominal length, so shortened
            // pieces show just a border. A turned piece puts each dimension on its own line.
            if (l_real == LengthMm)
            {
                // With HeightMm 100, WidthMm 150 and l_real 4000, the text is "50 x 75 x 2000".
                str = (HeightMm / 2).ToString() + " x" + space + (WidthMm / 2).ToString() + " x" + space + (l_real / 2).ToString();
                e.Graphics.DrawString(str, fnt, wrt, 1.0F, 1.0F);
            }

            fnt.Dispose();
            brd.Dispose();
            wrt.Dispose();
            
        }
    }
}
