/*
 * Builds a window for one task that charts the rows of the moving, mov, tasks and circ tables as
 * coloured bars, with one column per d_main value and one row per vers. The constructor first
 * fills MovTable, which feeds the size list in grid1, and then calls LoadVariants, which builds
 * the bar cells and sets topmax and MaxLeft, the values used to size the rulers and ChartPanel.
 * Ticking sizes in grid1 shows the blinking button1; clicking it writes each ch flag back to mov,
 * throws away the bars and labels, and runs LoadVariants again so that green bars follow the new
 * ticks. Dragging the pt and pl rulers, or the labels on pt, moves ChartPanel with them so the
 * chart can be scrolled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;

namespace CutLog.Forms
{
    public class analitic1 : Form
    {
        /// <summary>
        /// Static, so it can be shared with storereport.isactive to allow only one report window at
        /// a time.
        /// </summary>
        public static storereport ReportForm;
        public SQLiteParameter param;

        /// <summary>
        /// Only F1 is handled here: it opens the help text in strhelp and marks the key as
        /// consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1
            if (keyData == Keys.F1)
            {
                HelpWindow h = new HelpWindow(this, strhelp, 650, 280);
                h.Show();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// A single adapter serves both queries: the mov select and update in the constructor, then
        /// the joined variant select that LoadVariants puts in place.
        /// </summary>
        public SQLiteDataAdapter VariantAdapter = new SQLiteDataAdapter();
        public DataTable VariantTable = new DataTable();
        /// <summary>
        /// Holds the mov rows for this task plus the computed sz column, and is the data source of
        /// grid1.
        /// </summary>
        public DataTable MovTable = new DataTable();
        /// <summary>
        /// Set to the task's nn key and passed as the parameter to every query in this form.
        /// </summary>
        public int nn_task = -1;

        // Переменная для хранения смещения при перетаскивании
        private int clickOffsetX;
        private int clickOffsetY;
        /// <summary>
        /// Shared by both rulers and the diameter labels, and cleared by pl_MouseUp for all of
        /// them.
        /// </summary>
        private bool isDragging = false;
        public int rowtask = -1;
        /// <summary>
        /// The largest column x offset that LoadVariants placed, so the chart width is this value
        /// plus one cell width.
        /// </summary>
        public int MaxLeft = 0;
        /// <summary>
        /// The largest row y offset that LoadVariants placed, so the chart height is this value
        /// plus one cell height.
        /// </summary>
        public int topmax = 0;
        private Form_sizes.CustomDataGridView grid1;
        private Panel pl;
        public Panel ChartPanel;
        private Panel pt;
        private Button button1;
        private DataGridViewTextBoxColumn sz;
        private DataGridViewCheckBoxColumn ch;
        private Button button2;
        private Timer t1;
        private IContainer components;

        /// <summary>
        /// rowtask is an index into CutLogDatabase.tasks, not a key, and the key is read from that
        /// row's nn column.
        /// </summary>
        public analitic1(int rowtask)
        {
            this.rowtask = rowtask;
            nn_task = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["nn"].ToString());
            InitializeComponent();

            grid1.BringToFront();
            pl.MouseDown += pl_MouseDown;
            pl.MouseMove += pl_MouseMove;
            pl.MouseUp += pl_MouseUp;


            pt.MouseDown += pt_MouseDown;
            pt.MouseMove += pt_MouseMove;
            pt.MouseUp += pl_MouseUp;

            // pl is the left ruler and pt the top ruler. Both are 30 px thick, pt starts at the
            // grid's right edge plus that width, and ChartPanel sits at the corner where they
            // meet.
            pl.Width = 30;
            pt.Height = pl.Width;

            pl.Left = grid1.Left + grid1.Width;
            pt.Left = pl.Left + pl.Width;
            pt.Top = 0;
            pl.Top = pt.Height;

            ChartPanel.Left = pt.Left;
            ChartPanel.Top = pt.Height;

            pt.BackColor = Color.FromArgb(250, 200, 250);
            pl.BackColor = Color.FromArgb(250, 250, 150);
            pl.BringToFront();

            WindowState = FormWindowState.Maximized;

            try
            {

                VariantAdapter.SelectCommand = new SQLiteCommand(@"select * from mov where  mov.nn_task = ? order by w,h,l", CutLogDatabase.connection);
                VariantAdapter.SelectCommand.Parameters.Add("nn_task", DbType.Int32).Value = nn_task;
                // SQLite binds ? markers in order, so the parameters must be added as @ch and then
                // @nn to match the SQL.
                VariantAdapter.UpdateCommand = new SQLiteCommand(@"update mov set ch = ? WHERE nn = ?", CutLogDatabase.connection);
                VariantAdapter.UpdateCommand.Parameters.Add("@ch", DbType.Boolean);
                VariantAdapter.UpdateCommand.Parameters.Add("@nn", DbType.Int32);

                VariantAdapter.Fill(MovTable);
                MovTable.Columns.Add("sz");
                for (int i = 0; i < MovTable.Rows.Count; i++)
                {
                    // Builds the label shown in grid1, for example w 100, h 50 and l 6000 give
                    // "100 x 50 x 6000".
                    MovTable.Rows[i]["sz"] = MovTable.Rows[i]["w"].ToString().Trim() + " x " + MovTable.Rows[i]["h"].ToString().Trim() + " x " + MovTable.Rows[i]["l"].ToString().Trim();
                }

                grid1.AutoGenerateColumns = false;
                grid1.DataSource = MovTable;
                // LoadVariants replaces the adapter's SelectCommand, so MovTable is filled only
                // once, here.
                LoadVariants();
            }
            catch (Exception ex) { MessageBox.Show("Ошибка: " + ex.Message, "Внимание !"); };


            // Runs even if loading failed. In that case topmax and MaxLeft stay 0 and the rulers
            // cover a single cell.
            pl.Height = topmax + CircuitCell.CellHeight;
            pt.Width = MaxLeft + CircuitCell.CellWidth;

            ChartPanel.Height = pl.Height;
            ChartPanel.Width = pt.Width;
        }

        /// <summary>
        /// The query returns rows sorted by d_main and then vers, and the three nested loops depend
        /// on that order. The outer loop makes one chart column and one label per d_main, the
        /// middle loop one row of two bars per vers, and the inner loop adds up the board volumes
        /// of that vers.
        /// </summary>
        public void LoadVariants()
        {
            VariantAdapter.SelectCommand =
                new SQLiteCommand(@"SELECT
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
                                                        where  moving.nn_task = ? order by moving.d_main,moving.vers             ",

                CutLogDatabase.connection);
            VariantAdapter.SelectCommand.Parameters.Add("nn_task", DbType.Int32).Value = nn_task;
            VariantTable.Clear();
            VariantAdapter.Fill(VariantTable);
            // Reset so that running it again from button1_Click recomputes the extents from
            // scratch.
            topmax = 0;
            MaxLeft = 0;

            int i1 = 0;
            int x1 = 0;
            Boolean inside;
            log_describe d = new log_describe();
            // Label x positions start 13 px in and step by one cell width, so each label lines up
            // over its column.
            int left1 = 13;

            while (i1 < VariantTable.Rows.Count)
            {
                d.d_main = Convert.ToInt32(VariantTable.Rows[i1]["d_main"].ToString());
                d.d_ext = Convert.ToInt32(VariantTable.Rows[i1]["d_ext"].ToString());
                d.d_zabolon = Convert.ToInt32(VariantTable.Rows[i1]["mm_zabolon"].ToString());
                d.llog = Convert.ToInt32(VariantTable.Rows[i1]["llog"].ToString());
                // The d_main, d_ext, mm_zabolon, llog and v values are taken from the first row of
                // the group and are reused for every vers of this diameter.
                d.v = Convert.ToDouble(VariantTable.Rows[i1]["v"].ToString());

                // The mvers of the group's first row is compared with each vers below to pick the
                // cell whose mvers is cleared to 0.
                int vrs = Convert.ToInt32(VariantTable.Rows[i1]["mvers"].ToString());
                int y = 0;

                while (i1 < VariantTable.Rows.Count && d.d_main == Convert.ToInt32(VariantTable.Rows[i1]["d_main"].ToString()))
                {
                    double v = 0;
                    double v1 = 0;
                    d.vers = Convert.ToInt32(VariantTable.Rows[i1]["vers"].ToString());

                    while (i1 < VariantTable.Rows.Count && d.d_main == Convert.ToInt32(VariantTable.Rows[i1]["d_main"].ToString()) && d.vers == Convert.ToInt32(VariantTable.Rows[i1]["vers"].ToString()))
                    {
                        // Reset before every call because GetLengthReal receives it by reference.
                        inside = false;
                        int length1 = Convert.ToInt32(VariantTable.Rows[i1]["l"].ToString());
                        int length_real =
                            CutLogDatabase.GetLengthReal(
                                    ref inside,
                                    d,
                                    Convert.ToDouble(VariantTable.Rows[i1]["topx"].ToString()),
                                    Convert.ToDouble(VariantTable.Rows[i1]["leftx"].ToString()),
                                    2 * Convert.ToInt32(VariantTable.Rows[i1]["h"].ToString()),
                                    2 * Convert.ToInt32(VariantTable.Rows[i1]["w"].ToString()),
                                    2 * Convert.ToInt32(VariantTable.Rows[i1]["l"].ToString()),
                                    Convert.ToBoolean(VariantTable.Rows[i1]["turn"].ToString()));

                        // Board volume h·w·l divided by 10^9. For example 50, 100 and 6000 give
                        // 30,000,000 / 10^9 = 0.03.
                        double val2 = Convert.ToDouble(VariantTable.Rows[i1]["h"].ToString()) * Convert.ToDouble(VariantTable.Rows[i1]["w"].ToString()) * length1 / 1000000000;
                        // Only boards whose length from GetLengthReal reaches their nominal l are
                        // counted. Checked boards (ch) are also added to v1, so v1 is never more
                        // than v.
                        if (length_real >= length1)
                        {

                            v += val2;
                            if ((Boolean)VariantTable.Rows[i1]["ch"])
                                v1 += val2;
                        }


                        i1++;
                    }

                    // Two bars per cell on the same spot: yellow for the volume of all counted
                    // boards and green for the checked ones. The green one is brought to the front
                    // last, so it stays visible over the shorter-or-equal yellow bar.
                    CircuitCell r = new CircuitCell(Color.LightYellow);
                    CircuitCell r1 = new CircuitCell(Color.LightGreen);


                    r.d_main = d.d_main;
                    r.vers = d.vers;
                    r1.d_main = d.d_main;
                    r1.vers = d.vers;


                    if (vrs == r.vers)
                    {
                        r.mvers = 0;
                        r1.mvers = 0;
                    }


                    r.rowtask = rowtask;
                    r1.rowtask = rowtask;

                    r.Left = x1;
                    r1.Left = x1;
                    r.Top = y;
                    r1.Top = y;
                    r.Height = CircuitCell.CellHeight;
                    r1.Height = CircuitCell.CellHeight;

                    // A full cell width stands for the whole log volume. With d.v 0.2 and v
                    // 0.12, the yellow bar fills 60% of the cell.
                    r.Width = (int)(v / d.v * CircuitCell.CellWidth);
                    r1.Width = (int)(v1 / d.v * CircuitCell.CellWidth);

                    ChartPanel.Controls.Add(r);
                    ChartPanel.Controls.Add(r1);
                    r.BringToFront();
                    r1.BringToFront();


                    // Updated before y moves on, so topmax is the top of the last row, not its
                    // bottom.
                    topmax = Math.Max(topmax, y);
                    y += CircuitCell.CellHeight;
                }

                Label l = new Label();
                l.MouseDown += pt_MouseDown;
                l.MouseMove += pt_MouseMove;
                l.MouseUp += pl_MouseUp;
                // d_main is halved for display, matching the query's join on d_main =
                // 2*circ.d_main. For example, 400 is shown as "D200".
                l.Text = "D" + (d.d_main / 2).ToString();
                l.Left = left1;
                l.Top = 5;
                l.AutoSize = true;
                pt.Controls.Add(l);
                left1 += CircuitCell.CellWidth;

                MaxLeft = Math.Max(MaxLeft, x1);
                x1 += CircuitCell.CellWidth;
            }
            // Hidden after every load and shown again by grid1_CellValueChanged once a tick
            // changes.
            button1.Visible = false;
        }


        // Обработка событий мыши для перетаскивания
        public void pl_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises pt and both buttons above the grid and rulers so that a moved ruler does not
            // cover them.
            if (e.Button == MouseButtons.Left)
            {
                pt.BringToFront();
                button1.BringToFront();
                button2.BringToFront();

                // Запоминаем смещение
                clickOffsetY = e.Y;
                isDragging = true;
            }
        }

        public void pl_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }
        public void pt_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Запоминаем смещение
                clickOffsetX = e.X;
                isDragging = true;
            }
        }

        public void pt_MouseMove(object sender, MouseEventArgs e)
        {
            // Перетаскивание панели
            if (isDragging)
            {
                // pt cannot move right past the right edge of pl, so the chart can only be pulled
                // left of its starting place and back.
                if (e.X + pt.Left - clickOffsetX > pl.Left + pl.Width)
                {
                    pt.Left = pl.Left + pl.Width;
                    ChartPanel.Left = pt.Left;
                }
                else
                {
                    pt.Left = e.X + pt.Left - clickOffsetX;
                    ChartPanel.Left = pt.Left;
                }
            }
        }

        public void pl_MouseMove(object sender, MouseEventArgs e)
        {
            // Перетаскивание панели
            if (isDragging)
            {
                // Because pl.Width equals pt.Height (both 30), a top that would pass that value
                // snaps back to pt.Height, its starting place. Otherwise pl and ChartPanel move by
                // the mouse delta.
                if (e.Y + pl.Top - clickOffsetY > pl.Width)
                {
                    pl.Top = pt.Height;
                    ChartPanel.Top = pt.Height;
                }
                else
                {
                    pl.Top = e.Y + pl.Top - clickOffsetY;
                    ChartPanel.Top = pl.Top;
                }
            }
        }

        /// <summary>
        /// Draws a white line and a 1-based row number for each cell height along the left ruler.
        /// </summary>
        private void pl_Paint(object sender, PaintEventArgs e)
        {


            int i = 1;
            Font f = new Font("Arial", 9);
            for (int y = 0; y < pl.Height; y += CircuitCell.CellHeight)
            {
                e.Graphics.DrawLine(Pens.White, 0, y, pl.Width, y);
                e.Graphics.DrawString(i.ToString(), f, Brushes.Blue, 3, y + 7);
                i++;
            }
            f.Dispose();
        }

        /// <summary>
        /// Draws a white vertical line at each column boundary along the top ruler.
        /// </summary>
        private void pt_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("Arial", 9);

            for (int y = 0; y < pt.Width; y += CircuitCell.CellWidth)
            {
                e.Graphics.DrawLine(Pens.White, y, 0, y, pt.Height);
            }
            f.Dispose();
        }
        public static string strhelp =
                   @"  Получившуюся плоскую таблицу можно передвигать, если нужный диаметр или вариант за пределами видимости в окне.
  Делается это передвижением, цепляя мышкой за заголовки диаметров (вверху) или вариантов (слева)
  Ширина клетки в таблице - объем всего бревна. Желтый цвет - полезный объем досок. Если слева на форме  отметим галочками приоритетные размеры, (при этом начинает подмигивать кнопка обновления даграмм)  и нажмём кнопку обновления - появятся зеленые составляющие диаграммах, конечно если размеры вошли в диаметры.
  Двойной клик на клетке вызывает соответствующую диаметру и варианту раскладку - если вариант диаметра не основной - его таким можно сделать, нажав соответствующую ссылку,
  На аналитической форме клетки с основными вариантами обведены жирной красной рамкой - Эти варианты будут отображаться как основной диаметр в форме раскладок,  а так же выводиться при печати на принтер или виртуальный принтер(в файл на диске).

             Посмотреть выход готовой продукции - это значит посмотреть какое количество (и в кубах) досок определенных в задаче размерах   получится, если распилить определенный склад бревен основными вариантами раскроя в данной задаче.
  Кроме того выводится процент готовой продукции.";


        /// <summary>
        /// Writes the two-line "Вари- / анты" caption in the form area just right of grid1, above
        /// the row numbers.
        /// </summary>
        private void analitic1_Paint(object sender, PaintEventArgs e)
        {
            Font f = new Font("Arial", 7);
            e.Graphics.DrawString("Вари-", f, Brushes.Black, grid1.Width, 2);
            e.Graphics.DrawString("анты", f, Brushes.Black, grid1.Width, 15);
            f.Dispose();
        }

        /// <summary>
        /// The checkbox value is flipped by hand in code. The change then fires CellValueChanged,
        /// which shows button1.
        /// </summary>
        private void grid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (grid1.Columns[e.ColumnIndex].Name == "ch")
            {
                if ((Boolean)grid1.Rows[e.RowIndex].Cells["ch"].Value)
                    grid1.Rows[e.RowIndex].Cells["ch"].Value = false;
                else
                    grid1.Rows[e.RowIndex].Cells["ch"].Value = true;
            }
        }

        /// <summary>
        /// Runs the update command directly for every MovTable row, whether changed or not, and
        /// does not use the adapter's Update.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < MovTable.Rows.Count; i++)
            {
                VariantAdapter.UpdateCommand.Parameters["@ch"].Value = (Boolean)MovTable.Rows[i]["ch"];
                VariantAdapter.UpdateCommand.Parameters["@nn"].Value = Convert.ToInt32(MovTable.Rows[i]["nn"].ToString());
                VariantAdapter.UpdateCommand.ExecuteNonQuery();
            }

            // The outer loop repeats because disposing while indexing forward skips controls; it
            // ends only when ChartPanel is empty.
            while (ChartPanel.Controls.Count > 0)
            {
                for (int i = 0; i < ChartPanel.Controls.Count; i++)
                    ChartPanel.Controls[i].Dispose();
            }
            while (pt.Controls.Count > 0) pt.Controls[0].Dispose(); // подписи диаметров LoadVariants добавит заново
            ChartPanel.Refresh();
            // Rebuilds the bars and labels with the new ch values, and hides button1 again.
            LoadVariants();

        }

        private void analitic1_SizeChanged(object sender, EventArgs e)
        {
            // Stretches the grid down to the bottom of the client area whenever the form is
            // resized.
            grid1.Height = ClientSize.Height - grid1.Top;
        }

        private void grid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            grid1.Refresh();
            button1.Visible = true;
        }

        /// <summary>
        /// Runs every 800 ms from the moment the form opens and switches button1 between yellow and
        /// the default colour, which makes it blink whenever it is visible.
        /// </summary>
        private void t1_Tick(object sender, EventArgs e)
        {

            if (button1.BackColor == Control.DefaultBackColor)
            {
                button1.BackColor = Color.Yellow;
            }
            else
            {
                button1.BackColor = Control.DefaultBackColor;
            }


        }

        private void grid1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {

            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            // Checked rows are painted light pink. The null test covers rows whose ch cell has no
            // value yet.
            if (grid1.Rows[e.RowIndex].Cells["ch"].Value != null)
                if (Convert.ToBoolean(grid1.Rows[e.RowIndex].Cells["ch"].Value))
                    e.CellStyle.BackColor = Color.LightPink;





        }

        private void button2_Click(object sender, EventArgs e)
        {

            // storereport.isactive acts as a single-instance flag: a new report opens only while
            // it is 0.
            if (storereport.isactive == 0)
            {
                ReportForm = new storereport(rowtask);
                storereport.isactive = 1;
                ReportForm.Show();
            }

        }

        /// <summary>
        /// Clears the flag and closes the report together with this form, so that it can be opened
        /// again later.
        /// </summary>
        private void analitic1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ReportForm != null)
            {
                storereport.isactive = 0;
                ReportForm.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and places them at their designer positions, which the constructor
        /// then overrides for the rulers and ChartPanel. The sz and ch grid columns bind to
        /// MovTable through DataPropertyName, and the blink timer starts enabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(analitic1));
            grid1 = new Form_sizes.CustomDataGridView();
            sz = new DataGridViewTextBoxColumn();
            ch = new DataGridViewCheckBoxColumn();
            pl = new Panel();
            ChartPanel = new Panel();
            button1 = new Button();
            pt = new Panel();
            button2 = new Button();
            t1 = new Timer(components);
            ((ISupportInitialize)grid1).BeginInit();
            SuspendLayout();

            grid1.AllowUserToAddRows = false;
            grid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid1.Columns.AddRange(new DataGridViewColumn[] { sz, ch });
            grid1.Location = new Point(0, 120);
            grid1.MultiSelect = false;
            grid1.Name = "grid1";
            grid1.RowHeadersVisible = false;
            grid1.Size = new Size(159, 612);
            grid1.TabIndex = 4;
            grid1.CellContentClick += grid1_CellContentClick;
            grid1.CellPainting += grid1_CellPainting;
            grid1.CellValueChanged += grid1_CellValueChanged;

            sz.DataPropertyName = "sz";
            sz.HeaderText = "Размер";
            sz.Name = "sz";
            sz.ReadOnly = true;

            ch.DataPropertyName = "ch";
            ch.HeaderText = "Внести в группу";
            ch.Name = "ch";
            ch.Resizable = DataGridViewTriState.True;
            ch.SortMode = DataGridViewColumnSortMode.Automatic;
            ch.Width = 50;

            pl.Location = new Point(165, 26);
            pl.Name = "pl";
            pl.Size = new Size(34, 703);
            pl.TabIndex = 6;
            pl.Paint += pl_Paint;

            ChartPanel.Location = new Point(199, 26);
            ChartPanel.Name = "pp";
            ChartPanel.Size = new Size(1035, 629);
            ChartPanel.TabIndex = 7;

            button1.BackColor = SystemColors.Control;
            button1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            button1.ForeColor = SystemColors.ControlText;
            button1.Location = new Point(0, 60);
            button1.Name = "button1";
            button1.Size = new Size(159, 60);
            button1.TabIndex = 10;
            button1.Text = "Вы изменили группу приоритетных размеров, нажмите эту кнопку, чтобы обновить диаграммы";
            button1.UseVisualStyleBackColor = false;
            button1.Click += button1_Click;

            pt.Location = new Point(165, 0);
            pt.Name = "pt";
            pt.Size = new Size(1211, 26);
            pt.TabIndex = 9;
            pt.Paint += pt_Paint;

            button2.Location = new Point(0, 0);
            button2.Name = "button2";
            button2.Size = new Size(159, 59);
            button2.TabIndex = 11;
            button2.Text = "Посмотреть выход готовой продукции";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;

            t1.Enabled = true;
            t1.Interval = 800;
            t1.Tick += t1_Tick;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1410, 751);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(pt);
            Controls.Add(ChartPanel);
            Controls.Add(pl);
            Controls.Add(grid1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            IsMdiContainer = true;
            Name = "analitic1";
            Text = "Выбор вариантов схем раскроя в зависимости от содержания в них определенных размеров (для получения справки нажмите F1)";
            FormClosing += analitic1_FormClosing;
            SizeChanged += analitic1_SizeChanged;
            Paint += analitic1_Paint;
            ((ISupportInitialize)grid1).EndInit();
            ResumeLayout(false);
        }
    }
}
