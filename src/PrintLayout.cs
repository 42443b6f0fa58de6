/*
 * Prints cutting layouts for one task: each diameter in the chosen range, in steps of 10, is drawn
 * as a circle holding its placed pieces and the gap between the outermost pieces and the rim on
 * each side. The constructor reads the task and its circ rows; Load copies saved settings into the
 * controls, whose change handlers write them back to parameters1. button1_Click loads the task's
 * pieces, fixes the diameter range and column count, and runs the print dialog. pd_PrintPage fills
 * each page with rows of circles and advances diam1, so the next page resumes where this one
 * stopped.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CutLog
{
    public class printlayout : Form
    {
        /// <summary>
        /// diam1 and diam2 are the current and last diameter to print; pd_PrintPage raises diam1 by
        /// 10 for each circle, so between pages it records how far printing has got. column is the
        /// number of circles per row.
        /// </summary>
        private int nn_task,diam1,diam2,column,angl;
        /// <summary>
        /// Task-level flags: when a circ row's own checked flag is off, these decide whether
        /// percent_zabolon or percent_nuclear of the doubled diameter sets log_d's d_zabolon or
        /// d_nuclear.
        /// </summary>
        private  bool tasks_checked_zabolon;
        private bool tasks_checked_nuclear;
        /// <summary>
        /// Set only by checkBox2_CheckedChanged; when true, pieces are drawn without their size
        /// labels.
        /// </summary>
        private bool notprinttext;
        private int percent_zabolon;
        private int percent_nuclear;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown d2;
        private System.Windows.Forms.NumericUpDown d1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown col;
        private System.Windows.Forms.CheckBox checkBox2;

        /// <summary>
        /// movtemp holds the task's pieces (mov rows with positive h, w and l), movingtemp the
        /// placements for the diameter being drawn, and circtemp the task's circ rows, one per
        /// diameter expected.
        /// </summary>
        public DataTable movtemp = new DataTable(), movingtemp = new DataTable(), circtemp = new DataTable();
        /// <summary>
        /// Keeps the change handlers from writing to parameters1 before Load has run.
        /// </summary>
        bool can_change_update = false;
        /// <summary>
        /// Geometry handed to every GetLengthReal call; pd_PrintPage sets its diameters for each
        /// circle before making those calls.
        /// </summary>
        log_describe log_d = new log_describe();

        private IContainer components = null;

        /// <summary>
        /// ind is a row index into CutLogDatabase.tasks. llog is stored doubled, like every length
        /// handed to log_d.
        /// </summary>
        public printlayout(int ind)
        {
            nn_task = Convert.ToInt32(CutLogDatabase.tasks.Rows[ind]["nn"].ToString());
            log_d.llog = 2 * Convert.ToInt32(CutLogDatabase.tasks.Rows[ind]["l"].ToString());
            tasks_checked_zabolon = Convert.ToBoolean(CutLogDatabase.tasks.Rows[ind]["checked_zabolon"].ToString());
            tasks_checked_nuclear = Convert.ToBoolean(CutLogDatabase.tasks.Rows[ind]["checked_nuclear"].ToString());
            percent_zabolon = Convert.ToInt32(CutLogDatabase.tasks.Rows[ind]["percent_zabolon"].ToString());
            percent_nuclear = Convert.ToInt32(CutLogDatabase.tasks.Rows[ind]["percent_nuclear"].ToString());
            // Refilled so that Load reads the current saved settings from row 0.
            CutLogDatabase.parameters1.Clear();
            CutLogDatabase.adapt_parameters1.Fill(CutLogDatabase.parameters1);

            // Replaces the shared adapter's select command with one limited to this task. circ's
            // d_main is later compared undoubled with diam1, while moving's d_main is compared
            // with diam1 * 2.
            CutLogDatabase.adapt_circ.SelectCommand = new SQLiteCommand("select *  from circ where nn_task = " + nn_task.ToString() + " order by d_main", CutLogDatabase.connection);
            CutLogDatabase.adapt_circ.Fill(circtemp);
            InitializeComponent();
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.button1, "Печать раскладок");
        }

        private void printlayout_Load(object sender, EventArgs e)
        {
            // Set before the values are assigned, so any assignment that changes a control fires
            // its handler, which writes the value straight back to parameters1. Only row 0 is
            // read.
            can_change_update = true;
            d1.Value = Convert.ToInt32(CutLogDatabase.parameters1.Rows[0]["diam1"].ToString());
            d2.Value = Convert.ToInt32(CutLogDatabase.parameters1.Rows[0]["diam2"].ToString());
            col.Value = Convert.ToInt32(CutLogDatabase.parameters1.Rows[0]["col"].ToString());
            checkBox2.Checked = Convert.ToBoolean(CutLogDatabase.parameters1.Rows[0]["notprinttext"].ToString());
        }

        private void d1_ValueChanged(object sender, EventArgs e)
        {
            if (can_change_update)
            {
                // Any state other than Open, such as Closed or Broken, is reset by closing and
                // reopening the shared connection.
                if (CutLogDatabase.connection.State.ToString() != "Open")
                {
                    CutLogDatabase.connection.Close();
                    CutLogDatabase.connection.Open();
                }

                SQLiteCommand mycommand = CutLogDatabase.connection.CreateCommand();
                // No WHERE clause, so every row of parameters1 gets the new value.
                mycommand.CommandText = "update parameters1 set diam1 = " + d1.Value.ToString();
                mycommand.ExecuteNonQuery();
            }
        }

        private void d2_ValueChanged(object sender, EventArgs e)
        {
            if (can_change_update)
            {
                if (CutLogDatabase.connection.State.ToString() != "Open")
                {
                    CutLogDatabase.connection.Close();
                    CutLogDatabase.connection.Open();
                }

                SQLiteCommand mycommand = CutLogDatabase.connection.CreateCommand();
                mycommand.CommandText = "update parameters1 set diam2 = " + d2.Value.ToString();
                mycommand.ExecuteNonQuery();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                // Margins are in hundredths of an inch: one inch left and right, 0.4 inch at the
                // top, none at the bottom.
                Margins m = new Margins(100, 100, 40, 0);
                pd.DefaultPageSettings.Margins = m;
                CutLogDatabase.parameters1.Clear();
                CutLogDatabase.adapt_parameters1.Fill(CutLogDatabase.parameters1);

                // Ordered by nn because the drawing pass walks movtemp in step with moving rows
                // ordered by nn_mov.
                CutLogDatabase.adapt_mov.SelectCommand = new SQLiteCommand("SELECT Nn, Nn_task, h, w, l, Stoim FROM mov  WHERE (nn_task = " + nn_task.ToString() + " and h > 0 and w > 0 and l > 0) order by nn", CutLogDatabase.connection);

                CutLogDatabase.adapt_mov.Fill(movtemp);

                // Copied into fields because pd_PrintPage runs once per page and advances diam1
                // between calls.
                diam1 = (int)d1.Value;
                diam2 = (int)d2.Value;
                column = (int)col.Value;

                PrintDialog pdlg = new PrintDialog();
                pdlg.Document = pd;

                DialogResult res = pdlg.ShowDialog();

                angl = pd.PrinterSettings.LandscapeAngle;
                // Print runs synchronously, calling pd_PrintPage until HasMorePages is false. The
                // form closes afterwards whether or not the dialog was confirmed.
                if (res == DialogResult.OK)
                    pd.Print();
                Close();
            }

            finally
            {
            }

        }

        /// <summary>
        /// Finds the piece for placement row i of movingtemp by matching its nn_mov to movtemp's
        /// nn, and copies that row's w, h and l. The scan does not stop at a match, so the last
        /// matching row wins; with no match the ref values keep what the caller passed, 0 at its
        /// call below.
        /// </summary>
        private void getWHLbyNN(int i , ref float w, ref float h, ref float l)
        {
            // по номеру семплиста ищем длину, высоту и ширину
            for (int q = 0; q < movtemp.Rows.Count; q++)
                if (movingtemp.Rows[i]["nn_mov"].ToString() == movtemp.Rows[q]["nn"].ToString())
                {
                    w = Convert.ToInt32(movtemp.Rows[q]["w"].ToString());
                    h = Convert.ToInt32(movtemp.Rows[q]["h"].ToString());
                    l = Convert.ToInt32(movtemp.Rows[q]["l"].ToString()); 
                }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            //*** Прорисовка картинки ***
            ev.Graphics.PageUnit = GraphicsUnit.Pixel;
            //в 1 дюйме 100 пекселей. скэйл - масштаб

            float circle_W;
            // MarginBounds is in hundredths of an inch, so DPI divided by 100 converts it to
            // device pixels: at 600 dpi a 100-unit margin becomes 600 pixels.
            float xScale = ev.Graphics.DpiX / 100;
            float yScale = ev.Graphics.DpiY / 100;

            float xMargin = ev.MarginBounds.Left * xScale;
            float yMargin = ev.MarginBounds.Top * yScale;

            float full_W = ev.MarginBounds.Width * xScale;
            float bodyHeight = ev.MarginBounds.Height * yScale;

            float center_y, center_x, shag_y;
            float bodyBottom = yMargin + bodyHeight;

            yMargin = ev.MarginBounds.Top * yScale;

            bodyBottom = yMargin + ev.MarginBounds.Height * yScale;

            float tekusw = 0; 

                // Landscape pages and column counts outside 1 to 4 return without drawing;
                // HasMorePages keeps its default false, so the job ends.
                if (!ev.PageSettings.Landscape)
                {

                    // circle_W is the circle's side in pixels, the same for every diameter, so each
                    // log fills the same square. With full_W 4500 and two columns: circle_W 2070 and
                    // gap tekusw 405.
                    if (column == 1)
                    {
                        // One column, e.g. full_W 4000: circle_W 2960 and gap 296.
                        circle_W = (float)(full_W * 0.74);

                        tekusw = circle_W * 0.1f; //смещение
                        
                    }
                    else if (column == 2)
                    {
                        circle_W = (float)(full_W * 0.46);
                        
                        tekusw = ((float)1.1 * full_W - column * circle_W) / column; //смещение
                    }
                    else if (column == 3)
                    {
                        circle_W = (float)(full_W * 0.31);
                        // full_W 4000: circle_W 1240, gap (4000 - 3720) / 3, about 93.
                        tekusw = (full_W  - column * circle_W) / column; //смещение
                    }
                    else if (column == 4)
                    {
                        circle_W = (float)(full_W * 0.21);
                        tekusw = (full_W  - column * circle_W) / column; //смещение
                    }
                    else return;
                }
                else
                {
                    //если режим landscape 

                    MessageBox.Show("Печать в landscape режиме нет смысла.\nПерейдите в portrait режим в свойствах принтера ", "!!!");

                    return;
                }

            float xMar;

            //progonka po vsem diametram circ
            while (bodyBottom >= yMargin + circle_W && diam1 <= diam2)
            {
                xMar = xMargin;

                // Each column consumes one diameter, so a row ends early once diam1 passes diam2.
                for (int clmn = column; clmn > 0 && diam1 <= diam2; clmn--)
                {
                    // shag_y is pixels per millimetre: circle_W 1800 at diam1 300 gives 6. center_x
                    // and center_y hold the circle centre's x and y.
                    shag_y = circle_W / diam1;
                    center_x = xMar + circle_W / 2;
                    center_y = yMargin + circle_W / 2; // центр диаметра

                    // kof lowers both font sizes by one point for diameters under 400: in two
                    // columns, 300 gets 4 and 5 point, 450 gets 5 and 6.
                    int kof = 1;
                    if (diam1 < 400) kof = 0;    
                    Font myfont, boldfont;
                    if (column == 4)
                    {
                        myfont = new Font("Arial", (3 - kof));
                        boldfont = new System.Drawing.Font("Arial", (4 - kof), FontStyle.Bold);
                    }
                    else if (column == 3)
                    {
                        myfont = new Font("Arial", (4 - kof));
                        boldfont = new System.Drawing.Font("Arial", (5 - kof), FontStyle.Bold);
                    }
                    else if (column == 2)
                    {
                        myfont = new Font("Arial", (5 - kof));
                        boldfont = new System.Drawing.Font("Arial", (6 - kof), FontStyle.Bold);
                    }
                    else
                    {
                        myfont = new Font("Arial", (6 - kof));
                        boldfont = new System.Drawing.Font("Arial", (7 - kof), FontStyle.Bold);
                    }

                    // Black, 1 pixel wide; disposed with the fonts at the end of each column pass.
                    Pen blackPen = new Pen(Color.Black, 1);
                    ev.Graphics.DrawString("D=" + diam1.ToString(), myfont, Brushes.Black, xMar, yMargin, new StringFormat());
                    ev.Graphics.DrawEllipse(blackPen, new RectangleF(xMar, yMargin, circle_W, circle_W));
                    log_d.d_main = 2 * diam1;
                    DataRow[] drs1;
                    //выберем внешний диаметр
                    drs1 = circtemp.Select("d_main = " + diam1.ToString() + " and nn_task = " + nn_task.ToString());
                    // Exactly one circ row must match; otherwise the pen and fonts are released
                    // and the method returns, ending the job at this diameter.
                    if (drs1.Length == 1)
                    {
                        log_d.d_ext = 2 * Convert.ToInt32(drs1[0]["d_ext"].ToString());
                        // An unparsable v leaves log_d.v at 0.
                        if (!double.TryParse(drs1[0]["v"].ToString(), out log_d.v)) log_d.v = 0;
                    }
                    else { blackPen.Dispose(); myfont.Dispose(); boldfont.Dispose(); return; }
                    // Cleared because Fill appends. The query selects by the doubled diameter and
                    // the circ row's vers, ordered by nn_mov so the drawing pass can walk it
                    // alongside movtemp.
                    movingtemp.Clear();
                    CutLogDatabase.adapt_moving.SelectCommand = new SQLiteCommand("SELECT nn, nn_task, nn_mov, d_main, topx, leftx, turn FROM moving WHERE nn_task = " + nn_task.ToString() + " and d_main = " +
                       (diam1 * 2).ToString() + " and vers = " + drs1[0]["vers"].ToString() + " order by nn_mov,nn", CutLogDatabase.connection);

                    CutLogDatabase.adapt_moving.Fill(movingtemp);

                    //получим крайнии точки
                    int j = 0;
                    double min_left = 0;
                    double max_up = 0;
                    double min_down = 0;
                    double max_right = 0;

                    j = 0;
                    // Finds how far the placed pieces reach from the centre in millimetres, with y
                    // upward. min_left keeps the lowest bottom edge (top_y minus the vertical
                    // size: w when turned, h otherwise), max_up the highest top, max_right the
                    // furthest right edge, min_down the furthest left edge. All start at 0, so
                    // only extents past the centre count; rows where GetLengthReal gives 0 or less
                    // are ignored.
                    while (j < movingtemp.Rows.Count)
                    {
                        float w = 0, h = 0, l = 0;
                        // по номеру семплиста ищем длину, высоту и ширину
                        getWHLbyNN(j, ref w, ref h, ref l);

                        float topx = Convert.ToInt32(movingtemp.Rows[j]["topx"].ToString());
                        float leftx = Convert.ToInt32(movingtemp.Rows[j]["leftx"].ToString());
                        bool turn = Convert.ToBoolean(movingtemp.Rows[j]["turn"].ToString());
                        bool inside = false;
                        // Sizes are passed doubled, and the result is halved back to millimetres.
                        float rr = CutLogDatabase.GetLengthReal(ref inside, log_d, (int)topx, (int)leftx, (int)h * 2, (int)w * 2, (int)l * 2, turn) / 2;
                        if (rr <= 0)
                        {

                        }
                        else
                        {
                            double top_y = topx / 2; //центр активной области для окружности
                            if (turn)
                            {
                                if ((top_y - w) < min_left) min_left = (top_y - w);
                                max_up = System.Math.Max(max_up, top_y);
                            }
                            else
                            {
                                if ((top_y - h) < min_left)   min_left = (top_y - h);
                                max_up = System.Math.Max(max_up, top_y);
                            }

                            //right-down
                            double left_x = leftx / 2; //центр активной области для окружности
                                if (turn)
                                {
                                    if ((left_x + h) > max_right)   max_right = (left_x + h);
                                }
                                else
                                {
                                    if ((left_x + w) > max_right)   max_right = (left_x + w);
                                }
                            min_down = System.Math.Min(min_down, left_x);
                        }
                        j++;
                    } //while
                    
                    // Integer division happens before the conversion: 355 gives a radius of 177.
                    float max_diam = diam1 / 2; //текущие крайние точки

                    //выводим значения
                    if (min_left < 0)    //если есть нижний левый трапезоид  
                    {
                        double z = max_diam + min_left;
                        ev.Graphics.DrawString(z.ToString() + " mm", boldfont, Brushes.Black, xMar + circle_W / 2 - 60, yMargin + circle_W - (float)z * shag_y + 22, new System.Drawing.StringFormat());
                    }

                    // Top gap: radius 150 and max_up 110 print 40 mm, placed z * shag_y below the
                    // circle's top.
                    if (max_up > 0)    //если есть верх
                    {
                        double z = max_diam - max_up;
                        ev.Graphics.DrawString(z.ToString() + " mm", boldfont, Brushes.Black, xMar + circle_W / 2 - 60, yMargin + (float)z * shag_y - 70 - kof * 2, new System.Drawing.StringFormat());
                    }

                    // Right gap is the radius minus the furthest right edge; the number and unit
                    // are printed on two lines beside the horizontal centre line.
                    if (max_right > 0)  // если есть правый трапезоид
                    {
                        double z = max_diam - max_right;
                        ev.Graphics.DrawString(z.ToString(), boldfont, Brushes.Black, xMar + circle_W - (float)z * shag_y + 10, yMargin + circle_W / 2, new System.Drawing.StringFormat());
                        ev.Graphics.DrawString("mm", boldfont, Brushes.Black, xMar + circle_W - (float)z * shag_y + 10, 50 + yMargin + circle_W / 2, new System.Drawing.StringFormat());
                    }

                    if (min_down < 0)    //если есть нижний правый трапезоид  
                    {
                        // sm shrinks the leftward shift of the left-gap label as the diameter
                        // grows: 350 gives 0.8, so the text starts 104 pixels left of the
                        // outermost piece's left edge.
                        double sm = 1;
                        if      (diam1 < 300) sm = 1;
                        else if (diam1 < 400) sm = 0.8;
                        else if (diam1 < 500) sm = 0.6;
                        else                 sm = 0.4;

                        double z = max_diam + min_down;
                        ev.Graphics.DrawString(z.ToString(), boldfont, Brushes.Black, xMar + (float)z * shag_y - (float)sm * 130, yMargin + circle_W / 2, new System.Drawing.StringFormat());
                        ev.Graphics.DrawString("mm", boldfont, Brushes.Black, xMar + (float)z * shag_y - (float)sm * 130, 50 + yMargin + circle_W / 2, new System.Drawing.StringFormat());
                    }

                    int mm_zabolon = Convert.ToInt32(drs1[0]["mm_zabolon"].ToString());
                    int mm_nuclear = Convert.ToInt32(drs1[0]["mm_nuclear"].ToString());
                    bool check_zabolon = Convert.ToBoolean(drs1[0]["checked_zabolon"].ToString());
                    bool check_nuclear = Convert.ToBoolean(drs1[0]["checked_nuclear"].ToString());

                    // The circ row's doubled mm_zabolon is used when its flag is set. Otherwise,
                    // with the task flag on, percent_zabolon of the doubled diameter is rounded
                    // down to an even value: 85 percent of 620 gives 527, stored as 526. Otherwise
                    // the whole d_main is used.
                    if (check_zabolon) log_d.d_zabolon = mm_zabolon * 2;
                    else
                        if (tasks_checked_zabolon)
                    {
                        log_d.d_zabolon = (int)((float)percent_zabolon * (float)log_d.d_main / 100);
                        if (log_d.d_zabolon % 2 != 0) log_d.d_zabolon--;
                    }
                    else
                        if (!check_zabolon) log_d.d_zabolon = log_d.d_main;


                    // Same order as d_zabolon, but with neither flag set it falls back to 0.
                    if (check_nuclear) log_d.d_nuclear = mm_nuclear * 2;
                    else
                        if (tasks_checked_nuclear)
                    {
                        log_d.d_nuclear = (int)((float)percent_nuclear * (float)log_d.d_main / 100);
                        if (log_d.d_nuclear % 2 != 0) log_d.d_nuclear--;
                    }
                    else
                        if (!check_nuclear) log_d.d_nuclear = 0;

                    // progonka po perechnyu
                    j = 0;
                    int j2 = 0;
                    // Walks movtemp and movingtemp together, both sorted by piece number. For each
                    // mov row, j2 consumes the run of moving rows whose nn_mov equals its nn, so
                    // each placement is drawn with its own piece's sizes.
                    while (j < movtemp.Rows.Count)
                    {
                        int nn = Convert.ToInt32(movtemp.Rows[j]["nn"].ToString());

                        while (j2 < movingtemp.Rows.Count && Convert.ToInt32(movingtemp.Rows[j2]["nn_mov"].ToString()) == nn)
                        {
                            //ищем по moving
                            float height = Convert.ToInt32(movtemp.Rows[j]["h"].ToString());
                            float width = Convert.ToInt32(movtemp.Rows[j]["w"].ToString());
                            float lengs = Convert.ToInt32(movtemp.Rows[j]["l"].ToString());

                            float topx = Convert.ToInt32(movingtemp.Rows[j2]["topx"].ToString());
                            float leftx = Convert.ToInt32(movingtemp.Rows[j2]["leftx"].ToString());
                            bool turn = Convert.ToBoolean(movingtemp.Rows[j2]["turn"].ToString());
                            bool inside = false;
                            // Sets inside, which alone decides whether the piece is drawn; r is
                            // the length in millimetres used for the label.
                            float r = CutLogDatabase.GetLengthReal(ref inside, log_d, (int)topx, (int)leftx, (int)height * 2, (int)width * 2, (int)lengs * 2, turn) / 2;

                            // Advanced before the inside test, so skipped boards still consume
                            // their row.
                            j2++;
                            //x1, y2 - координаты картинки
                            if (!inside)
                            {

                            }
                            else
                            {
                                // leftx and topx are doubled offsets from the centre, with topx
                                // measured upward: shag_y 6 and leftx 100 put x1 300 pixels right
                                // of center_x.
                                float x1 = center_x + shag_y * leftx / 2;
                                float y2 = center_y - shag_y * topx / 2;

                                // A turned piece swaps its on-page width and height.
                                if (turn) ev.Graphics.DrawRectangle(blackPen, x1, y2, height * shag_y, width * shag_y);
                                else ev.Graphics.DrawRectangle(blackPen, x1, y2, width * shag_y, height * shag_y);

                                // Skips only the label, since the rectangle is already drawn and
                                // j2 already advanced.
                                if (notprinttext) continue;

                                string str, probel;
                                if (turn) probel = "\n"; else probel = " ";
                                // The label shows r when it is positive and at most the nominal
                                // length, else the nominal l: h 50, w 150, l 4000 and r 3500 give
                                // "50 x 150 x 3500". Turned pieces put each size on its own line.
                                if (r == lengs)
                                    str = height.ToString() + " x" + probel + width.ToString() + " x" + probel + r.ToString();
                                else
                                if (r > 0 && r < lengs)
                                    str = height.ToString() + " x" + probel + width.ToString() + " x" + probel + r.ToString();
                                else
                                    str = height.ToString() + " x" + probel + width.ToString() + " x" + probel + lengs.ToString();

                                ev.Graphics.DrawString(str, myfont, Brushes.Black, x1 + 2, y2 + 2);
                            }

                        } //while
                        j++;
                    } //while

                    // The next circle starts one circle width plus one gap to the right.
                    xMar = xMar + circle_W + tekusw;
                    blackPen.Dispose();
                    myfont.Dispose();
                    boldfont.Dispose();

                    diam1 = diam1 + 10;
                } //for (int clmn = column; clmn > 0 && diam1 <= diam2; clmn--)

                // Rows are spaced by the same gap used between columns.
                yMargin = yMargin + circle_W + tekusw ;
            } //while

            // diam1 persists in the field, so when diameters remain the next PrintPage call starts
            // a new page from it.
            if (diam1 <= diam2) ev.HasMorePages = true; else ev.HasMorePages = false;
        }

        private void col_ValueChanged(object sender, EventArgs e)
        {
            if (can_change_update)
            {
                if (CutLogDatabase.connection.State.ToString() != "Open")
                {
                    CutLogDatabase.connection.Close();
                    CutLogDatabase.connection.Open();
                }

                SQLiteCommand mycommand = CutLogDatabase.connection.CreateCommand();
                mycommand.CommandText = "update parameters1 set col = " + col.Value.ToString();
                mycommand.ExecuteNonQuery();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            if (can_change_update)
            {
                if (CutLogDatabase.connection.State.ToString() != "Open")
                {
                    CutLogDatabase.connection.Close();
                    CutLogDatabase.connection.Open();
                }

                SQLiteCommand mycommand = CutLogDatabase.connection.CreateCommand();
                // Stores the text True or False for every row, which Load reads back with
                // Convert.ToBoolean.
                mycommand.CommandText = "update parameters1 set notprinttext = " + checkBox2.Checked.ToString();
                mycommand.ExecuteNonQuery();
                notprinttext = checkBox2.Checked;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// d1 and d2 accept 100 to 700 in steps of 10, and col accepts 1 or 2. Each control's
        /// change event is wired to the handler that saves its value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(printlayout));
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.d2 = new System.Windows.Forms.NumericUpDown();
            this.d1 = new System.Windows.Forms.NumericUpDown();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.col = new System.Windows.Forms.NumericUpDown();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.d2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.d1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.col)).BeginInit();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Конечный диаметр";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Начальный диаметр";
            // 
            // d2
            // 
            this.d2.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.d2.Location = new System.Drawing.Point(162, 40);
            this.d2.Maximum = new decimal(new int[] {
            700,
            0,
            0,
            0});
            this.d2.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.d2.Name = "d2";
            this.d2.Size = new System.Drawing.Size(53, 20);
            this.d2.TabIndex = 18;
            this.d2.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.d2.ValueChanged += new System.EventHandler(this.d2_ValueChanged);
            // 
            // d1
            // 
            this.d1.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.d1.Location = new System.Drawing.Point(162, 9);
            this.d1.Maximum = new decimal(new int[] {
            700,
            0,
            0,
            0});
            this.d1.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.d1.Name = "d1";
            this.d1.Size = new System.Drawing.Size(53, 20);
            this.d1.TabIndex = 17;
            this.d1.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.d1.ValueChanged += new System.EventHandler(this.d1_ValueChanged);
            // 
            // button1
            // 
            this.button1.Image = (System.Drawing.Image)(resources.GetObject("button1.Image"));
            this.button1.Location = new System.Drawing.Point(51, 135);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 21;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(48, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Количество столбцов";
            // 
            // col
            // 
            this.col.Location = new System.Drawing.Point(173, 71);
            this.col.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.col.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.col.Name = "col";
            this.col.Size = new System.Drawing.Size(42, 20);
            this.col.TabIndex = 22;
            this.col.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.col.ValueChanged += new System.EventHandler(this.col_ValueChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(51, 103);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(202, 17);
            this.checkBox2.TabIndex = 24;
            this.checkBox2.Text = "Не печатать размеры на картинке";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // printlayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 170);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.col);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.d2);
            this.Controls.Add(this.d1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "printlayout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Печать карты раскроя";
            this.Load += new System.EventHandler(this.printlayout_Load);
            ((System.ComponentModel.ISupportInitialize)(this.d2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.col)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
