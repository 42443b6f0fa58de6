/*
 * Paints a filled, colored cell and lets a left double-click pick a version for its diameter. The
 * double-click reads the stored vers from circ for this cell's task and diameter, then opens
 * DrawingShapes as a modal dialog. Afterwards it re-marks same-diameter sibling cells from the
 * dialog's result. If the version changed and storereport is active, it refreshes the report form,
 * then repaints the parent.
 */
namespace CutLog.Forms
{
    using CutLog;
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;

    public class CircuitCell : Control //Class Control drow rectangle as a cutter
    {
        /// <summary>
        /// Index into CutLogDatabase.tasks; that row's nn column keys the circ query.
        /// </summary>
        public int rowtask;
        public int d_main;
        public int vers;
        public int mvers;
        private Color clr;
        public static int CellWidth = 70;
        public static int CellHeight = 29;

        public CircuitCell(Color clr)
        {
            // -1 means unmarked; OnPaint draws the thick red frame only when mvers is 0.
            this.mvers = -1;
            this.clr = clr;
            base.MouseDoubleClick += new MouseEventHandler(this.this_doubleclick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen pen;
            SolidBrush brush = new SolidBrush(this.clr);
            if (this.mvers == 0)
            {
                pen = new Pen(Color.Red, 4f);
                // The fill is inset by 2 so the 4-pixel red frame drawn next sits over the edges.
                e.Graphics.FillRectangle(brush, new Rectangle(2, 2, base.Width - 2, base.Height - 2));
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, base.Width, base.Height));
            }
            else
            {
                pen = new Pen(Color.Gray, 1f);
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, base.Width, base.Height));
                e.Graphics.FillRectangle(brush, new Rectangle(1, 1, base.Width - 2, base.Height - 2));
            }
            brush.Dispose();
            pen.Dispose();
        }

        public void this_doubleclick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                SQLiteDataAdapter adap = new SQLiteDataAdapter("select vers  from circ where nn_task = @nn_task and d_main = @d_main", CutLogDatabase.connection);
                adap.SelectCommand.Parameters.AddWithValue("@nn_task", CutLogDatabase.tasks.Rows[this.rowtask]["nn"]);
                // Integer division: a d_main of 125 is matched against 62 in circ.
                adap.SelectCommand.Parameters.AddWithValue("@d_main", this.d_main / 2);
                DataTable dt = new DataTable();
                adap.Fill(dt);
                // Read before the dialog opens so a version change made in it can be detected
                // afterwards.
                int vers_old = Convert.ToInt32(dt.Rows[0]["vers"].ToString());

                DrawingShapes ds = new DrawingShapes(this.d_main, this.vers, this.rowtask);
                ds.TopMost = true;
                ds.ShowDialog();
                // Every sibling is cast to CircuitCell, so the parent must contain only these
                // cells.
                for (int i = 0; i < Parent.Controls.Count; ++i)
                {
                    if (((CircuitCell)Parent.Controls[i]).d_main == this.d_main) //если диаметры совпали
                    {
                        ((CircuitCell)Parent.Controls[i]).mvers = -1;
                        // Clears all same-diameter cells first, then marks the ones whose vers
                        // equals the dialog's first circ row.
                        if (Convert.ToInt32(ds.dr_circ[0]["vers"].ToString()) == ((CircuitCell)Parent.Controls[i]).vers) ((CircuitCell)Parent.Controls[i]).mvers = 0;
                    }
                }
                if (vers_old != Convert.ToInt32(ds.dr_circ[0]["vers"].ToString())) //если версии отличаются
                {
                    if (storereport.isactive == 1)     //==update== if s.r is active
                    {
                        analitic1.ReportForm.button3_Click(null, null);
                    }
                }                
                ds.Dispose();
                // Repainting the parent redraws every sibling, so the new marks appear.
                this.Parent.Refresh();
            }
        }
    }
}
