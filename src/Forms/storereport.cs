/*
 * Lets the user keep log stores for one task's log length and charts the finished boards that
 * sawing a chosen store would yield. The left grid lists the stores of that length. The middle
 * grid lists log counts per diameter for the selected store. The right grid and its drawn bars
 * compare boards obtained with boards required. Selecting a store loads its diameters, saves that
 * store into the task row and rebuilds the yield view; edits in any grid go straight to SQLite and
 * trigger a rebuild. All data flows through the shared CutLogDatabase connection, its tasks table
 * and the row at rowtask, and Load fills the grids before it subscribes the edit and selection
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using Form_sizes;
using CutLog;

namespace CutLog.Forms

{
    public class storereport : Form
    {
        public double ContentWidth; // Ширина диаграмм в 3-й слева таблице.
        public int bleft = 10; // Отступ третьей таблицы справа.
        public int labelWidth = 90; // Ширина области где отмечается размер.
        public int chartTop = 10; // Отступ третьей таблицы сверху. Будут так же некоторые комментарии про полезный выход (на сколько процентов распилили бревна).
        public static Color needcolor = Color.Maroon; // Цвет когда показываем количество досок, которые требуется получить на этом складе
        public static Color realcolor = Color.Green; // Цвет когда показываем количество досок, полученных в результате распиловки согласно раскладке

        /// <summary>
        /// Never filled; only its Update and Delete commands are used, each run directly with
        /// ExecuteNonQuery after its parameters are set, to rename or delete one row in stores.
        /// </summary>
        public SQLiteDataAdapter adstores; // Id складов по длине равной длине в текущей задаче
        /// <summary>
        /// Never filled; its Delete command removes every storesmov row of one store, and its
        /// Update command sets the log count of one storesmov row.
        /// </summary>
        public SQLiteDataAdapter adstoresmov; // Id складов по длине равной длине в текущей задаче и по диаметрам
        /// <summary>
        /// Its Update command writes the required count and volume of one mov row; its select is
        /// the task select set in the constructor, which button3_Click uses to refill movtemp.
        /// </summary>
        public SQLiteDataAdapter admov; // Id складов по длине равной длине в текущей задаче и по размеру готовой продукции
        /// <summary>
        /// Bound to grid2; grid1_SelectionChanged and button2_Click refill it in place, and
        /// grid2_CellValueChanged reads the edited count back through the bound row.
        /// </summary>
        public DataTable logs = new DataTable(); // Таблица по диаметрам
        /// <summary>
        /// Refilled on every yield rebuild; its rows with no matching board row in the yield table
        /// are added as required-only rows.
        /// </summary>
        public DataTable movtemp = new DataTable(); // Таблица готовой продукции, встречающейся в текущей раскладке
        public int nn_task = -1; // Код текущей задачи
        public int rowtask = -1; // Код строки в массиве с задачами
        /// <summary>
        /// LoadStores compares it with each store nn and, on a match, overwrites it with that row's
        /// index in grid1.
        /// </summary>
        public int nn_stores_in_task = -1; // Код склада в актуальной задаче по текущей длине бревна.        
        public static int isactive = 0; // Надо чтобы избежать открытия нескольких таких форм        
        public static string strhelp = "  В данной форме можно завести склады бревен длиной, заданной в соответствующей задаче (нажимаем на кнопку <<Добавить склад>>).\n" +
            "  Редактировать комментарий можно прямо нажав на поле комментария и далее пишем текст, удалить склад можно нажав на кнопку с крестиком слева, при этом выскочит окошко с предупреждением\n" +
            "   Если мы стоим на строчке определенного склада - автоматически пересчитываются последняя (третья) таблица  с реальным выходом досок и диграмма (самое правое поле).\n" +
            "   Во второй слева таблице можно редактировать требуемые количества бревен в штуках, при этом перерисовывается диграмма справа от этой таблицы.\n" +
            "   В последней (третьей) таблице можно редактировать требуемые количества в штуках и кубах, как и в форме ввода размеров, при этом опять таки перерисовывается диграмма справа от этой таблицы.\n" +
            "   Если мы меняем основные диаметры, вызывая раскладки двойным кликом на диаграмках в аналитической форме, не закрывая форму складов (так как она всегда наверху), то опять таки диаграммы будут перерисоваваться.\n" +
            "   Полезный выход - это процент полезной продукции, получившийся в случае распиловки склада с помощью данной раскладки";

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Opens the help window on F1; all other keys get default handling.
            if (keyData == Keys.F1)
            {
                HelpWindow hlpf = new HelpWindow(this, strhelp, 450, 280);
                // This form is itself TopMost, so the help window must be too or it could open
                // behind it.
                hlpf.TopMost = true;
                hlpf.Show();
                return true;
            }
            else
                return false;
        }

        private Panel panel1;
        private Splitter splitter1;
        private DataGridView grid1;
        private Button button1;
        private Panel panel2;
        private DataGridView grid2;
        private Button button2;
        private Splitter splitter2;
        private DataGridViewImageColumn del;
        private DataGridViewTextBoxColumn describe;
        private Panel pp;
        private CustomDataGridView grid3;
        private Button button3;
        private DataGridViewTextBoxColumn sz;
        private DataGridViewTextBoxColumn h;
        private DataGridViewTextBoxColumn w;
        private DataGridViewTextBoxColumn l;
        private DataGridViewTextBoxColumn qtyreal;
        private DataGridViewTextBoxColumn vreal;
        private DataGridViewTextBoxColumn qtyneed;
        private DataGridViewTextBoxColumn vneed;
        private DataGridViewTextBoxColumn ll;
        private DataGridViewTextBoxColumn d_main;
        private DataGridViewTextBoxColumn qty;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// rowtask is the index of the task row in CutLogDatabase.tasks. The constructor reads the
        /// task number and its saved store from that row, builds the command objects and loads the
        /// task's finished-product rows into movtemp.
        /// </summary>
        public storereport(int rowtask)
        {
            this.rowtask = rowtask;
            // nn is the task key used by every task-scoped query in this form.
            nn_task = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["nn"].ToString());
            try
            {
                // When nn_stores is empty or not numeric the conversion throws, nn_stores_in_task
                // stays -1, and LoadStores then preselects no store.
                nn_stores_in_task = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["nn_stores"].ToString());
            }
            catch
            {
                // наверно нет складов создаем склад
            }
            // Controls exist only after this call, so the grid settings and the pp and grid3
            // widths used below must follow it.
            InitializeComponent();
            // The columns are defined in the designer with DataPropertyName; with auto generation
            // off, the bound tables do not add their other columns.
            grid1.AutoGenerateColumns = false;
            grid2.AutoGenerateColumns = false;
            grid3.AutoGenerateColumns = false;
            this.Text = "Выход готовой продукции для " +
                 nn_task.ToString() + " задачи:  " + CutLogDatabase.tasks.Rows[rowtask]["comment"].ToString();

            
            adstores = new SQLiteDataAdapter(null, CutLogDatabase.connection);
            adstores.UpdateCommand = new SQLiteCommand("update stores set [describe] = @describe where [nn] = @nn", CutLogDatabase.connection);
            adstores.UpdateCommand.Parameters.Add("describe", DbType.AnsiString);
            adstores.UpdateCommand.Parameters.Add("nn", DbType.Int32);
            adstores.DeleteCommand = new SQLiteCommand("delete from stores where [nn] = @nn", CutLogDatabase.connection);
            adstores.DeleteCommand.Parameters.Add("nn", DbType.Int32);
            adstoresmov = new SQLiteDataAdapter(null, CutLogDatabase.connection);
            // Keyed by store number, so one call removes all the diameter rows of a store.
            adstoresmov.DeleteCommand = new SQLiteCommand("delete from storesmov where [nn_stores] = @nn_stores", CutLogDatabase.connection);
            adstoresmov.DeleteCommand.Parameters.Add("nn_stores", DbType.Int32);
            adstoresmov.UpdateCommand = new SQLiteCommand("update storesmov set [qty] = @qty where [nn] = @nn", CutLogDatabase.connection);
            adstoresmov.UpdateCommand.Parameters.Add("qty", DbType.Int32);
            adstoresmov.UpdateCommand.Parameters.Add("nn", DbType.Int32);
            admov = new SQLiteDataAdapter(null, CutLogDatabase.connection);
            admov.UpdateCommand = new SQLiteCommand("update mov set [qty] = @qty, [v] = @v where [nn] = @nn", CutLogDatabase.connection);
            admov.UpdateCommand.Parameters.Add("qty", DbType.Int32);
            admov.UpdateCommand.Parameters.Add("v", DbType.Double);
            admov.UpdateCommand.Parameters.Add("nn", DbType.Int32);

            // Must run before grid1_SelectionChanged, which saves the selected store through
            // adapt_tasks.Update.
            updateCommand_tasks();
            // Reads only the task's mov rows with nonzero length, width, height, count and volume;
            // this replaces the select command of the shared adapter.
            CutLogDatabase.adapt_mov.SelectCommand = new SQLiteCommand("select * from mov where nn_task = @nn_task and l <> 0 and w <> 0 and h <> 0 and qty <> 0 and v <> 0", CutLogDatabase.connection);
            CutLogDatabase.adapt_mov.SelectCommand.Parameters.Add("nn_task", DbType.Int32).Value = nn_task;
            CutLogDatabase.adapt_mov.Fill(movtemp);
            // button3_Click reads movtemp again through admov (the map replaces the shared select),
            // so an edited need shows.
            admov.SelectCommand = CutLogDatabase.adapt_mov.SelectCommand;
            // Space left for bars in pp after grid3, the left offset, the label column and a
            // 25-pixel margin. With the designer sizes 947 and 365 it is 947 - 365 - 10 - 90 - 25
            // = 457 pixels. It is computed once, so a later resize does not change the bar scale.
            ContentWidth = pp.Width - grid3.Width - bleft - labelWidth - 25;
        }
        /// <summary>
        /// Sets the shared tasks adapter to save only nn_stores for a task row. The parameters are
        /// positional '?' placeholders, so they must be added in the order the statement uses them:
        /// nn_stores first, then nn. nn is bound to the original row version, so the row is found
        /// by the key it had when loaded.
        /// </summary>
        public void updateCommand_tasks()
        {
            string updateCommand;
            updateCommand = "Update tasks Set nn_stores=? WHERE nn = ?";
            CutLogDatabase.adapt_tasks.UpdateCommand = new SQLiteCommand(updateCommand, CutLogDatabase.connection);
            SQLiteParameter parameter = CutLogDatabase.adapt_tasks.UpdateCommand.Parameters.Add
                   ("@nn_stores", DbType.Int32);
            parameter.SourceColumn = "nn_stores";
            parameter.SourceVersion = DataRowVersion.Current;
            parameter = CutLogDatabase.adapt_tasks.UpdateCommand.Parameters.Add
                   ("@nn", DbType.Int32);
            parameter.SourceVersion = DataRowVersion.Original;
            parameter.SourceColumn = "nn";
        }
        /// <summary>
        /// Binds grid1 to all stores whose length equals the task's log length, newest (highest nn)
        /// first, and makes the task's saved store the current cell if it is in the list.
        /// </summary>
        public void LoadStores()
        { // вывод складов по длине бревна.
            int l = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["l"].ToString());
            SQLiteDataAdapter ad = new SQLiteDataAdapter("select [nn],[describe],[l],[allshow] from stores where l = @l order by nn desc", CutLogDatabase.connection);
            ad.SelectCommand.Parameters.Add("l", DbType.Int32).Value = l;
            DataTable dt = new DataTable();
            ad.Fill(dt);
            grid1.DataSource = dt;
            for (int k = 0; k < dt.Rows.Count; k++)
                if (dt.Rows[k]["nn"].ToString() == nn_stores_in_task.ToString())
                {
                    nn_stores_in_task = k;
                    // Moving the current cell raises SelectionChanged; once Load has subscribed
                    // it, this reloads the diameters and the yield view.
                    grid1.CurrentCell = grid1.Rows[k].Cells["describe"];
                    break;
                }

        } // LoadStores
        /// <summary>
        /// Creates a store for the task's log length and one storesmov row for each diameter from
        /// 100 to 690 in steps of 10, that is (700 - 100) / 10 = 60 rows, then reloads grid1. Each
        /// new key is the current highest nn plus one (1 on an empty table), and the diameter keys
        /// keep counting up from there.
        /// </summary>
        public void button1_Click(object sender, EventArgs e)
        {
            int l = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["l"].ToString());
            // вставка title
            SQLiteDataAdapter adapter = new SQLiteDataAdapter("select * from stores order by nn desc limit 1", CutLogDatabase.connection);
            DataTable dt = new DataTable();
            adapter.Fill(dt); int nn = 0;
            if (dt.Rows.Count > 0)
                nn = Convert.ToInt32(dt.Rows[0]["nn"].ToString());
            adapter.InsertCommand = new SQLiteCommand("insert into stores ([nn],[l],[describe], [allshow]) values (@nn, @l, @describe, 0)", CutLogDatabase.connection);
            adapter.InsertCommand.Parameters.Add("nn", DbType.Int32).Value = ++nn;
            adapter.InsertCommand.Parameters.Add("l", DbType.Int32).Value = l;
            adapter.InsertCommand.Parameters.Add("describe", DbType.AnsiString).Value = "Комментарий для склада № " + nn.ToString();
            // The store row is written on its own, before the diameter transaction begins.
            adapter.InsertCommand.ExecuteNonQuery();

            // заведем теперь этот склад для диаметров
            adapter = new SQLiteDataAdapter("select * from storesmov order by nn desc  limit 1", CutLogDatabase.connection);
            dt = new DataTable();
            adapter.Fill(dt); int nnmov = 0;
            if (dt.Rows.Count > 0)
                nnmov = Convert.ToInt32(dt.Rows[0]["nn"].ToString());
            adapter.InsertCommand = new SQLiteCommand
                ("insert into storesmov ([nn],[nn_stores],[l],[d_main]) " +
                "values (@nn, @nn_stores, @l, @d_main)", CutLogDatabase.connection);
            adapter.InsertCommand.Parameters.Add("nn", DbType.Int32);
            // nn already holds the new store's number after the pre-increment above.
            adapter.InsertCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn;
            adapter.InsertCommand.Parameters.Add("l", DbType.Int32).Value = l;
            // qty is not inserted, so its value is left to the table definition.
            adapter.InsertCommand.Parameters.Add("d_main", DbType.Int32);
            SQLiteTransaction transaction;
            // All 60 inserts run in one transaction. Either all are committed, or on any error the
            // message goes to the console and none are kept.
            using (transaction = CutLogDatabase.connection.BeginTransaction())
            {
                try
                {
                    for (int i = 100; i < 700; i += 10)
                    {
                        adapter.InsertCommand.Parameters["nn"].Value = ++nnmov;
                        adapter.InsertCommand.Parameters["d_main"].Value = i;
                        adapter.InsertCommand.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                    transaction.Rollback();
                }
            }
            // The new store has the highest nn, so it appears first in the descending list.
            LoadStores();
        } //button1_Click
        /// <summary>
        /// Lays out the buttons and grids by hand. Each button sits at the top of its panel, and
        /// grid1 and grid2 start 45 pixels down and fill the rest of their panels. grid3 takes the
        /// full height of pp but keeps its designed width, which ContentWidth depends on.
        /// </summary>
        private void storereport_SizeChanged(object sender, EventArgs e)
        {
            button1.Top = panel1.Top;
            button1.Left = 0;
            grid1.Top = 45;
            grid1.Height = panel1.Height - grid1.Top;
            grid1.Left = panel1.Left;
            grid1.Width = panel1.Width;

            button2.Top = panel2.Top;
            button2.Left = 0;
            grid2.Top = grid1.Top;
            grid2.Height = panel2.Height - grid2.Top;
            grid2.Left = 0;
            grid2.Width = panel2.Width;

            button3.Top = pp.Top;
            grid3.Top = pp.Top;
            button3.Left = 0;
            grid3.Height = pp.Height;
            grid3.Left = 0;
        }//storereport_SizeChanged
        /// <summary>
        /// Keeps grid1 as wide as its panel when the splitter changes the panel's width.
        /// </summary>
        private void panel1_Resize(object sender, EventArgs e)
        {
            grid1.Width = panel1.Width;
        }

        private void panel2_Resize(object sender, EventArgs e)
        {
            grid2.Width = panel2.Width;
        }

        /// <summary>
        /// Saves an edited store description, trimmed. The text is read from the edited row but the
        /// key from the current row, so the two must be the same row.
        /// </summary>
        private void grid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {// изменили текст комментария для склада
            DataRowView dr = (DataRowView)grid1.CurrentRow.DataBoundItem;
            adstores.UpdateCommand.Parameters["describe"].Value = grid1.Rows[e.RowIndex].Cells["describe"].Value.ToString().Trim();
            adstores.UpdateCommand.Parameters["nn"].Value = Convert.ToInt32(dr["nn"].ToString());
            adstores.UpdateCommand.ExecuteNonQuery();
        }

        /// <summary>
        /// Saves the edited log count for one diameter and rebuilds the yield view, which counts
        /// only diameters with qty &gt; 0 in the database. A count that does not convert, or any
        /// error while saving or redrawing, is swallowed and the view stays as it was.
        /// </summary>
        private void grid2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {// изменили кол-во чурбаков с этим диаметром
            try
            {
                DataRowView dr = (DataRowView)grid2.CurrentRow.DataBoundItem;
                adstoresmov.UpdateCommand.Parameters["qty"].Value = Convert.ToInt32(dr["qty"].ToString());
                adstoresmov.UpdateCommand.Parameters["nn"].Value = Convert.ToInt32(dr["nn"].ToString());
                adstoresmov.UpdateCommand.ExecuteNonQuery();
                button3_Click(null, null); // заново обрисуем выход склад с новыми cубами или количеством готовой продукции
            }
            catch
            {
                // пересчет диаграмм в последней таблице не проходит
            }
        } // grid2_CellValueChanged
        /// <summary>
        /// Saves an edited required count or volume of one board size to mov and derives the other
        /// value from the board volume in cubic metres, h*w*l/1e9 with sizes in millimetres. For
        /// example, 50 x 150 x 6000 mm is 0.045 m³. A count of 10 stores 0.45, and a volume of 0.1
        /// stores (int)(0.1 / 0.045) = 2 pieces, truncated. Edits to other columns are ignored, and
        /// any error is swallowed.
        /// </summary>
        private void grid3_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (grid3.Columns[e.ColumnIndex].Name == "qtyneed" || grid3.Columns[e.ColumnIndex].Name == "vneed")
                try
                {
                    double h, w, l;
                    DataRowView dr = (DataRowView)grid3.CurrentRow.DataBoundItem;
                    h = Convert.ToInt32(dr["h"].ToString());
                    w = Convert.ToInt32(dr["w"].ToString());
                    l = Convert.ToInt32(dr["l"].ToString());
                    // для расчета промаха в куб для шт
                    if (grid3.Columns[e.ColumnIndex].Name == "qtyneed")
                    {
                        double qtyneed = Convert.ToInt32(dr["qtyneed"].ToString());
                        admov.UpdateCommand.Parameters["qty"].Value = qtyneed;
                        admov.UpdateCommand.Parameters["v"].Value = (h * w * l / 1000000000.0) * qtyneed;
                    }
                    else
                    {
                        double v = Convert.ToDouble(dr["vneed"].ToString());
                        admov.UpdateCommand.Parameters["qty"].Value = (int)(v / (h * w * l / 1000000000.0));
                        admov.UpdateCommand.Parameters["v"].Value = v;
                    }
                    // nn_mov is the mov key carried in the yield table row.
                    admov.UpdateCommand.Parameters["nn"].Value = Convert.ToInt32(dr["nn_mov"].ToString());
                    admov.UpdateCommand.ExecuteNonQuery();
                    // Redrawn after the edit ends: rebinding grid3 inside its own CellValueChanged
                    // ends the edit again under Mono and recurses until the stack overflows.
                    BeginInvoke(new EventHandler(button3_Click), null, null); // заново обрисуем выход склад с новыми cубами или количеством готовой продукции
                }
                catch
                {
                }
        } // grid3_CellValueChanged
        /// <summary>
        /// Handles clicks in the first column (del) of a data row. After a Yes confirmation it
        /// deletes the store row, then all its diameter rows, and reloads grid1. Header clicks and
        /// clicks in other columns return at once.
        /// </summary>
        private void grid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex > 0) return;
            DataRowView dr = (DataRowView)grid1.CurrentRow.DataBoundItem;
            const string message = "Удалить безвозвратно склад '{0}' ?";
            var result = MessageBox.Show(string.Format(message, dr["describe"].ToString()), "Внимание !", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            { // User pressed Yes button                
                // сначала где хранится склад - в этот склад могут не только входить, но и выходить бревна
                adstores.DeleteCommand.Parameters["nn"].Value = Convert.ToInt32(dr["nn"].ToString());
                adstores.DeleteCommand.ExecuteNonQuery();
                // теперь по диаметрам - входящие бревна из распила
                adstoresmov.DeleteCommand.Parameters["nn_stores"].Value = Convert.ToInt32(dr["nn"].ToString());
                adstoresmov.DeleteCommand.ExecuteNonQuery();
                LoadStores();  // обновляем склады
            }
        }
        private void storereport_Load(object sender, EventArgs e)
        {
            // обновляем склады
            LoadStores();
            // обновляем положение элементов
            storereport_SizeChanged(null, null);
            // и нарисуем диаографы для склада текущего
            grid1_SelectionChanged(null, null);
            // Subscribed only after the first load, layout and redraw, so binding the grids and
            // setting the current cell above do not run the save handlers.
            grid1.CellValueChanged += new DataGridViewCellEventHandler(grid1_CellValueChanged);
            grid2.CellValueChanged += new DataGridViewCellEventHandler(grid2_CellValueChanged);
            grid3.CellValueChanged += new DataGridViewCellEventHandler(grid3_CellValueChanged);
            grid1.SelectionChanged += new EventHandler(grid1_SelectionChanged);
        }
        /// <summary>
        /// Loads the selected store's diameters into grid2 and saves that store into the task.
        /// allshow is read fresh from stores: '1' lists every diameter, anything else only those
        /// with qty &gt; 0, and button2 then offers the other mode. The store number is written to
        /// the task row and pushed with adapt_tasks.Update before the redraw, because button3_Click
        /// finds the store through tasks.nn_stores in the database. If the store row no longer
        /// exists, nothing changes.
        /// </summary>
        private void grid1_SelectionChanged(object sender, EventArgs e)
        { // вывод складов по диаметру бревна.
            // With no current cell, as when no store has this length, grid2 and the yield view
            // keep their old contents.
            if (grid1.CurrentCell == null || grid1.CurrentCell.ColumnIndex < 0 || grid1.CurrentCell.RowIndex < 0) return;
            DataRowView dr = (DataRowView)grid1.CurrentRow.DataBoundItem;
            int nn_stores = Convert.ToInt32(dr["nn"].ToString());
            // это надо взять из бд чтобы были актуальные данные            
            SQLiteDataAdapter adapter = new SQLiteDataAdapter("select [allshow] from stores where [nn] = @nn_stores", CutLogDatabase.connection);
            adapter.SelectCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn_stores;
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            if (dt.Rows.Count > 0)
            {
                if (
                dt.Rows[0]["allshow"].ToString().Trim() == "1") // был выбран показ всех диаметров
                {
                    adapter = new SQLiteDataAdapter("select [nn],[nn_stores],[d_main],[qty],[l] from storesmov where [nn_stores] = @nn_stores order by d_main", CutLogDatabase.connection);
                    button2.Text = "Показать только существующие бревна";
                }
                else // был выбран показ только наличия диаметров
                {
                    adapter = new SQLiteDataAdapter("select [nn],[nn_stores],[d_main],[qty],[l] from storesmov where [nn_stores] = @nn_stores and qty > 0 order by d_main", CutLogDatabase.connection);
                    button2.Text = "Показать все бревна";
                }
                adapter.SelectCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn_stores;
                logs.Clear();
                adapter.Fill(logs);
                // это сервесные штуки - запомним какой склад выбрали в задаче
                CutLogDatabase.tasks.Rows[rowtask]["nn_stores"] = nn_stores;
                CutLogDatabase.adapt_tasks.Update(CutLogDatabase.tasks);
                grid2.DataSource = logs;
                grid1.Refresh();
                // нарисуем диграммы для этого склада
                button3_Click(null, null);
            }
        } // grid1_SelectionChanged

        /// <summary>
        /// Toggles the store between listing all diameters and only those with logs. It reloads
        /// grid2 in the new mode, saves the new allshow to stores and updates the button text. The
        /// yield view is not rebuilt, since it counts only diameters with logs in either mode.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        { // изменить показ только существующих чурбаков в этом складе или всех
            if (grid1.CurrentCell == null || grid1.CurrentCell.ColumnIndex < 0 || grid1.CurrentCell.RowIndex < 0) return;
            DataRowView dr = (DataRowView)grid1.CurrentRow.DataBoundItem;
            int nn_stores = Convert.ToInt32(dr["nn"].ToString());
            // эта информация должна быть актуальной            
            SQLiteDataAdapter adapter = new SQLiteDataAdapter("select [allshow] from stores where [nn] = @nn_stores", CutLogDatabase.connection);
            adapter.SelectCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn_stores;
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            int allshow = Convert.ToInt32(dt.Rows[0]["allshow"].ToString());
            if (allshow == 1)
            {
                adapter = new SQLiteDataAdapter("select [nn], [nn_stores],[d_main],[qty],[l] from storesmov where [nn_stores] = @nn_stores and qty > 0 order by d_main", CutLogDatabase.connection);
                allshow = 0;
                button2.Text = "Показать все бревна";
            }
            else
            {
                adapter = new SQLiteDataAdapter("select [nn], [nn_stores],[d_main],[qty],[l] from storesmov where [nn_stores] = @nn_stores order by d_main", CutLogDatabase.connection);
                allshow = 1;
                button2.Text = "Показать только существующие бревна";
            }
            adapter.SelectCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn_stores;
            logs.Rows.Clear();
            adapter.Fill(logs);
            adapter = new SQLiteDataAdapter(null, CutLogDatabase.connection);
            adapter.UpdateCommand = new SQLiteCommand("update stores set [allshow] = @allshow where [nn] = @nn_stores", CutLogDatabase.connection);
            adapter.UpdateCommand.Parameters.Add("allshow", DbType.Int32).Value = allshow;
            adapter.UpdateCommand.Parameters.Add("nn_stores", DbType.Int32).Value = nn_stores;
            adapter.UpdateCommand.ExecuteNonQuery();
            grid2.DataSource = logs;
        }  // button2_Click
        /// <summary>
        /// Rebuilds the yield view for the task's selected store: the grid3 rows and the bars in
        /// pp. It reads the layout boards of every diameter in stock and keeps those whose real
        /// length reaches their nominal length. It then groups them by size, adds required sizes
        /// that were not produced and replaces the old chart controls.
        /// </summary>
        public void button3_Click(object sender, EventArgs e)
        { // диаграммы выхода склад для выбранного склада.

            // The circ join matches moving.d_main to twice circ.d_main. Only diameters with logs
            // on hand in the task's selected store (qty > 0) take part. Ordering by d_main is
            // required by the grouping loop below. mm_zabolon is d_main when checked_zabolon is
            // false, otherwise percent_zabolon percent of d_main; e.g. 300 and 80 give 240.
            string s = @"SELECT
                                                        moving.d_main,
                                                        IIF(tasks.checked_zabolon = false, moving.d_main, moving.d_main*tasks.percent_zabolon/100) AS mm_zabolon,
                                                        2*circ.d_ext as d_ext,
                                                        circ.v,
                                                        circ.vers as mvers,
                                                        circ.l as llog,
                                                        moving.vers,
                                                        mov.nn as nn_mov, mov.h, mov.w, mov.l,mov.stoim, mov.ch, mov.qty, mov.v as vv, storesmov.qty as qtylog,
                                                        moving.topx, moving.leftx,moving.turn                                                
                                                      
                                                        FROM ((( moving 
														inner join mov on moving.nn_mov = mov.nn )
                               	                        inner join tasks on  moving.nn_task = tasks.nn)
														inner join circ  on  moving.nn_task = circ.nn_task and moving.d_main = 2*circ.d_main  and moving.vers = circ.vers)
                                                        inner join storesmov  on  storesmov.nn_stores = tasks.nn_stores and circ.d_main = storesmov.d_main 
                                                where  storesmov.qty > 0 and moving.nn_task = ? order by moving.d_main   ";
            SQLiteDataAdapter ad_movings = new SQLiteDataAdapter(s, CutLogDatabase.connection);
            ad_movings.SelectCommand.Parameters.Add("nn_task", DbType.Int32).Value = nn_task;
            DataTable mov_tab = new DataTable();
            ad_movings.Fill(mov_tab);

            // таблица для типов досок - на каждый тип создаем элемент в диаграмме.
            DataTable temp = new DataTable();
            temp.Columns.Add("nn_mov", typeof(int));
            temp.Columns.Add("d_main", typeof(int));
            temp.Columns.Add("qtyreal", typeof(int)); // кол-во досок типа H x w x l получено распиловкой
            temp.Columns.Add("qtyneed", typeof(int)); // кол-во досок типа H x w x l должно быть

            temp.Columns.Add("w", typeof(int));
            temp.Columns.Add("h", typeof(int));
            temp.Columns.Add("l", typeof(int));
            temp.Columns.Add("vneed", typeof(double));
            temp.Columns.Add("vreal", typeof(double));

            int i = 0;  // текущая строка по раскладкам
            double vlog = 0; // объем всех бревен прошедших через распил (в куб. м.)
            double v = 0; // объем всех бревен прошедших через распил попавших на склад
            // One object is reused; each diameter group overwrites all the fields it uses.
            log_describe plan = new log_describe();
            // Runs once per diameter group. mov_tab is sorted by d_main, so the inner loop
            // consumes every row of one diameter. The log's shape comes from the group's first
            // row, and that diameter's log volume is counted once: for example, 20 logs of 0.1 m³
            // add 2.0 to vlog.
            while (i < mov_tab.Rows.Count)
            {// для каждой позиции раскладки - макета
                // qtylog, the store's log count for this diameter, is taken from the group's first
                // row and used for every board in the group.
                int qty = Convert.ToInt32(mov_tab.Rows[i]["qtylog"].ToString());
                // формируем объект макет
                plan.d_main = Convert.ToInt32(mov_tab.Rows[i]["d_main"].ToString());
                plan.d_ext = Convert.ToInt32(mov_tab.Rows[i]["d_ext"].ToString());
                plan.d_zabolon = Convert.ToInt32(mov_tab.Rows[i]["mm_zabolon"].ToString());
                plan.llog = Convert.ToInt32(mov_tab.Rows[i]["llog"].ToString());
                plan.v = Convert.ToDouble(mov_tab.Rows[i]["v"].ToString()); // объем одного бревна текущего диаметра
                vlog += plan.v * qty; // будем искать процент полезного выхода
                while (i < mov_tab.Rows.Count && plan.d_main == Convert.ToInt32(mov_tab.Rows[i]["d_main"].ToString()))
                { // для каждой позиции раскладки - доски
                    bool inside = false;
                    int h1 = Convert.ToInt32(mov_tab.Rows[i]["h"].ToString()); // толщина
                    int l1 = Convert.ToInt32(mov_tab.Rows[i]["l"].ToString()); // длина
                    int w1 = Convert.ToInt32(mov_tab.Rows[i]["w"].ToString()); // ширина
                    // Board sizes go in doubled, the same factor the join applies between
                    // moving.d_main and circ.d_main; inside comes back by reference but is not
                    // read here.
                    int length_real = CutLogDatabase.GetLengthReal(
                        ref inside, plan,
                        Convert.ToDouble(mov_tab.Rows[i]["topx"].ToString()),
                        Convert.ToDouble(mov_tab.Rows[i]["leftx"].ToString()),
                        2 * h1, 2 * w1, 2 * l1, Convert.ToBoolean(mov_tab.Rows[i]["turn"].ToString())
                        );
                    // Boards whose achievable length falls short of their nominal length are
                    // dropped and do not count toward the yield.
                    if (length_real >= l1) // здесь брасим неликвид
                    {
                        DataRow dr = temp.NewRow();
                        dr["nn_mov"] = Convert.ToInt32(mov_tab.Rows[i]["nn_mov"].ToString());
                        dr["d_main"] = plan.d_main;
                        dr["qtyreal"] = qty;
                        dr["qtyneed"] = Convert.ToInt32(mov_tab.Rows[i]["qty"].ToString());
                        dr["vneed"] = Convert.ToDouble(mov_tab.Rows[i]["vv"].ToString());
                        dr["l"] = l1; dr["w"] = w1; dr["h"] = h1;
                        // One board per log: the real volume is one board's volume times the log
                        // count, for example 0.045 m³ x 20 logs = 0.9 m³.
                        double v1 = (h1 * w1 * l1 / 1000000000.0) * qty;
                        dr["vreal"] = v1;
                        v += v1;
                        temp.Rows.Add(dr);
                    }
                    i++;
                }
            }

            // Sorting by width, then height, then length puts equal sizes next to each other,
            // which the grouping loop below requires.
            temp.DefaultView.Sort = "w desc, h desc, l  desc";
            // теперь надо рассчитать кол-во update записей для выведения на экран
            DataTable intab = new DataTable();
            intab.Columns.Add("nn_mov", typeof(int));
            intab.Columns.Add("qtyreal", typeof(int)); // кол-во досок типа h1 x w1 по факту получено при распиловке в соответствующих раскладках
            intab.Columns.Add("qtyneed", typeof(int)); // кол-во досок типа h1 x w1 требуется по заказу
            intab.Columns.Add("w", typeof(int));
            intab.Columns.Add("h", typeof(int));
            intab.Columns.Add("l", typeof(int));
            intab.Columns.Add("vneed", typeof(double));
            intab.Columns.Add("vreal", typeof(double));
            intab.Columns.Add("sz", typeof(string));

            // Each pass merges a run of equal W x H x L rows, summing the real count and volume.
            // nn_mov and the required count and volume come from the first row of the run. maxm
            // ends as the largest single volume, real or required, and sets the bar scale.
            i = 0; double maxm = 0;
            while (i < temp.DefaultView.Count)
            {// посмещитаем сколько update записей max объемов
                int H = Convert.ToInt32(temp.DefaultView[i]["h"].ToString());
                int L = Convert.ToInt32(temp.DefaultView[i]["l"].ToString());
                int W = Convert.ToInt32(temp.DefaultView[i]["w"].ToString());
                int nn_mov = Convert.ToInt32(temp.DefaultView[i]["nn_mov"].ToString());
                int qtyreal = 0;
                double vreal = 0;
                int qtyneed = Convert.ToInt32(temp.DefaultView[i]["qtyneed"].ToString());
                double vneed = Convert.ToDouble(temp.DefaultView[i]["vneed"].ToString());
                while (i < temp.DefaultView.Count && W == Convert.ToInt32(temp.DefaultView[i]["w"].ToString()) && H == Convert.ToInt32(temp.DefaultView[i]["h"].ToString()) && L == Convert.ToInt32(temp.DefaultView[i]["l"].ToString()))
                { // по ширине потом по толщине потом по длине
                    qtyreal += Convert.ToInt32(temp.DefaultView[i]["qtyreal"].ToString());
                    vreal += Convert.ToDouble(temp.DefaultView[i]["vreal"].ToString());
                    i++;
                }
                maxm = Math.Max(maxm, vneed); // по объему
                maxm = Math.Max(maxm, vreal); // по объему
                DataRow dr = intab.NewRow();
                dr["nn_mov"] = nn_mov;
                dr["qtyreal"] = qtyreal;
                dr["qtyneed"] = qtyneed;
                // Rounded to six places, the precision the N6 volume columns display.
                dr["vneed"] = Math.Round(vneed, 6);
                dr["vreal"] = Math.Round(vreal, 6);
                dr["l"] = L;
                dr["w"] = W;
                dr["h"] = H;
                dr["sz"] = W.ToString() + " x " + H.ToString() + " x " + L.ToString();
                intab.Rows.Add(dr);
            }

            // надо добавить штуки, что запланированы но не вышли - то есть на диаграмме будет только последний элемент
            i = 0;
            movtemp.Clear();
            admov.Fill(movtemp);
            // A mov row counts as produced when its nn equals some nn_mov in intab. Otherwise it
            // is added with zero real count and volume, so only its required bar is drawn.
            while (i < movtemp.Rows.Count)
            {
                int nn_mov = Convert.ToInt32(movtemp.Rows[i]["nn"].ToString());
                bool exist = false;
                for (int j = 0; j < intab.Rows.Count; j++)
                    if (movtemp.Rows[i]["nn"].ToString() == intab.Rows[j]["nn_mov"].ToString())
                    {
                        exist = true; break;
                    }
                if (exist) { i++; continue; }
                DataRow dr = intab.NewRow();
                int H = Convert.ToInt32(movtemp.Rows[i]["h"].ToString());
                int L = Convert.ToInt32(movtemp.Rows[i]["l"].ToString());
                int W = Convert.ToInt32(movtemp.Rows[i]["w"].ToString());
                dr["nn_mov"] = nn_mov;
                dr["qtyreal"] = 0;
                dr["qtyneed"] = Convert.ToInt32(movtemp.Rows[i]["qty"].ToString());
                dr["vneed"] = Math.Round(Convert.ToDouble(movtemp.Rows[i]["v"].ToString()), 6);
                maxm = Math.Max(maxm, (double)dr["vneed"]); // по объему
                dr["vreal"] = 0;
                dr["l"] = L;
                dr["w"] = W;
                dr["h"] = H;
                dr["sz"] = W.ToString() + " x " + H.ToString() + " x " + L.ToString();
                intab.Rows.Add(dr);
                i++;
            }

            grid3.DataSource = intab; // Запихнули список готовой продукции в таблицу
            int ii = 0;
            // Disposing a control removes it from pp.Controls and shifts the indexes, so the scan
            // restarts after each disposal. It stops when no control whose type name begins with
            // 'chart' remains; grid3 and button3 are kept.
            while (true) // сначала убьем, что там было
            {
                bool found = false;
                for (ii = 0; ii < pp.Controls.Count; ii++)
                    if (pp.Controls[ii].GetType().Name.Length >= 5 && pp.Controls[ii].GetType().Name.Substring(0, 5) == "chart")
                    {
                        pp.Controls[ii].Dispose();
                        found = true;
                        break;
                    }
                if (!found) break;
            }
            // Рисуем строку с характеристикой полезного выхода
            int top = chartTop; charttext ct;
            ct = new charttext(); // это надо чтобы сложить процент полезного выхода
            ct.clr = Color.Red; ct.sz = 10; ct.Top = top;
            ct.Left = grid3.Width + bleft; ct.Width = 200; ct.Height = 20;
            // Useful yield is real board volume over log volume, for example 0.9 / 2.0 gives 45%;
            // with no log volume it shows 0.
            if (vlog > 0) ct.txt = "Полезный выход:  " + Math.Round(100 * (v / vlog), 2).ToString() + "%";
            else ct.txt = "Полезный выход:  " + Math.Round(0.0, 2).ToString() + "%";
            pp.Controls.Add(ct);
            top += 25;

            // m is cubic metres per pixel, chosen so the largest volume spans ContentWidth. For
            // example, maxm 0.9 over 457 pixels gives m ≈ 0.00197, so 0.45 m³ draws about 228
            // pixels.
            double m = maxm / ContentWidth; // вычислим коэф - чтобы гистограммы по объему хорошо поместились
            for (i = 0; i < intab.Rows.Count; i++)
            { //для каждой записи update рисуем две полоски
                int qtyreal = Convert.ToInt32(intab.Rows[i]["qtyreal"].ToString());
                int qtyneed = Convert.ToInt32(intab.Rows[i]["qtyneed"].ToString());
                double vreal = Convert.ToDouble(intab.Rows[i]["vreal"].ToString());
                double vneed = Convert.ToDouble(intab.Rows[i]["vneed"].ToString());
                string sz = intab.Rows[i]["sz"].ToString();

                // Each size takes 30 pixels: a 12-pixel real bar at top, the 12-pixel required bar
                // below it, and a 4-pixel separator at top + 25. The next row starts one pixel
                // below the separator. The label sits to the left, six pixels down, so it is
                // centred on the pair of bars.
                ct = new charttext();
                ct.clr = Color.Black; ct.sz = 8;
                chart1 cc1 = new chart1(); cc1.Height = 12; cc1.clr = realcolor;
                cc1.Top = top; ct.Top = cc1.Top + 6;
                ct.Left = grid3.Width + bleft;
                ct.Width = labelWidth; // ширина надписи 
                cc1.Left = ct.Left + labelWidth;
                ct.Height = cc1.Height;
                chart1 cc2 = new chart1();
                cc2.clr = needcolor; cc2.Top = cc1.Top + cc1.Height; cc2.Left = cc1.Left; cc2.Height = cc1.Height;
                ct.txt = sz;
                cc1.Width = (int)(vreal / m);
                cc2.Width = (int)(vneed / m);
                chartline cl = new chartline();
                cl.Left = cc1.Left - labelWidth;
                cl.Top = cc2.Top + cc2.Height + 1;
                cl.Width = (int)ContentWidth;
                cl.Height = 4;
                top = cl.Top + cl.Height + 1;
                pp.Controls.Add(cc1);
                pp.Controls.Add(cc2);
                pp.Controls.Add(ct);
                pp.Controls.Add(cl);
            }  // for  (int i = 0; i < intab.Rows.Count; i++)

        }//button3_Click

        /// <summary>
        /// Resets the static flag when this form closes.
        /// </summary>
        private void storereport_FormClosed(object sender, FormClosedEventArgs e)
        {
            isactive = 0;
        }

        /// <summary>
        /// Colours the real columns green and the required columns maroon with white text, the same
        /// colours as the bars, so each value matches its bar. Header cells, with index -1, are
        /// left alone.
        /// </summary>
        private void grid3_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (grid3.Columns[e.ColumnIndex].Name == "qtyreal" || grid3.Columns[e.ColumnIndex].Name == "vreal")
            {
                e.CellStyle.BackColor = realcolor;
                e.CellStyle.ForeColor = Color.White;
            }
            else
           if (grid3.Columns[e.ColumnIndex].Name == "qtyneed" || grid3.Columns[e.ColumnIndex].Name == "vneed")
            { 
                e.CellStyle.BackColor = needcolor;
                e.CellStyle.ForeColor = Color.White;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds three panels docked left to right for stores, diameters and yield, separated by
        /// two splitters. The first grid1 column, del, is the one grid1_CellContentClick treats as
        /// delete, and button3 is hidden and run only from code. The CellValueChanged and
        /// SelectionChanged handlers are attached in storereport_Load, not here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.grid1 = new System.Windows.Forms.DataGridView();
            this.del = new System.Windows.Forms.DataGridViewImageColumn();
            this.describe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.grid2 = new System.Windows.Forms.DataGridView();
            this.ll = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.d_main = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pp = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.grid3 = new Form_sizes.CustomDataGridView();
            this.sz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.h = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.w = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.l = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qtyreal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vreal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qtyneed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vneed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid2)).BeginInit();
            this.pp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.grid1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 596);
            this.panel1.TabIndex = 0;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(10, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(119, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Добавить склад";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // grid1
            // 
            this.grid1.AllowUserToAddRows = false;
            this.grid1.AllowUserToDeleteRows = false;
            this.grid1.AllowUserToResizeRows = false;
            this.grid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.del,
            this.describe});
            this.grid1.Location = new System.Drawing.Point(1, 59);
            this.grid1.MultiSelect = false;
            this.grid1.Name = "grid1";
            this.grid1.RowHeadersVisible = false;
            this.grid1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grid1.Size = new System.Drawing.Size(194, 502);
            this.grid1.TabIndex = 0;
            this.grid1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid1_CellContentClick);
            // 
            // del
            // 
            this.del.HeaderText = "";
            this.del.Name = "del";
            this.del.Width = 20;
            // 
            // describe
            // 
            this.describe.DataPropertyName = "describe";
            this.describe.HeaderText = "Описание склада";
            this.describe.Name = "describe";
            this.describe.Width = 250;
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(289, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 596);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.grid2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(292, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(250, 596);
            this.panel2.TabIndex = 4;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(4, 10);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(195, 43);
            this.button2.TabIndex = 2;
            this.button2.Text = "Показать только введеные диаметры";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // grid2
            // 
            this.grid2.AllowUserToAddRows = false;
            this.grid2.AllowUserToDeleteRows = false;
            this.grid2.AllowUserToResizeRows = false;
            this.grid2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ll,
            this.d_main,
            this.qty});
            this.grid2.Location = new System.Drawing.Point(-2, 59);
            this.grid2.MultiSelect = false;
            this.grid2.Name = "grid2";
            this.grid2.RowHeadersVisible = false;
            this.grid2.Size = new System.Drawing.Size(239, 508);
            this.grid2.TabIndex = 1;
            // 
            // ll
            // 
            this.ll.DataPropertyName = "l";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.ll.DefaultCellStyle = dataGridViewCellStyle1;
            this.ll.HeaderText = "Длина бревна";
            this.ll.Name = "ll";
            this.ll.ReadOnly = true;
            this.ll.Width = 60;
            // 
            // d_main
            // 
            this.d_main.DataPropertyName = "d_main";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.d_main.DefaultCellStyle = dataGridViewCellStyle2;
            this.d_main.HeaderText = "Диаметр";
            this.d_main.Name = "d_main";
            this.d_main.ReadOnly = true;
            this.d_main.Width = 80;
            // 
            // qty
            // 
            this.qty.DataPropertyName = "qty";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.qty.DefaultCellStyle = dataGridViewCellStyle3;
            this.qty.HeaderText = "Количество";
            this.qty.Name = "qty";
            this.qty.Width = 80;
            // 
            // splitter2
            // 
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter2.Location = new System.Drawing.Point(542, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(3, 596);
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // pp
            // 
            this.pp.AutoScroll = true;
            this.pp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pp.Controls.Add(this.button3);
            this.pp.Controls.Add(this.grid3);
            this.pp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pp.Location = new System.Drawing.Point(545, 0);
            this.pp.Name = "pp";
            this.pp.Size = new System.Drawing.Size(947, 596);
            this.pp.TabIndex = 7;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(24, 15);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(119, 48);
            this.button3.TabIndex = 9;
            this.button3.Text = "Показать выход готовой продукции";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // grid3
            // 
            this.grid3.AllowUserToAddRows = false;
            this.grid3.AllowUserToDeleteRows = false;
            this.grid3.AllowUserToResizeRows = false;
            this.grid3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid3.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sz,
            this.h,
            this.w,
            this.l,
            this.qtyreal,
            this.vreal,
            this.qtyneed,
            this.vneed});
            this.grid3.Location = new System.Drawing.Point(4, 85);
            this.grid3.MultiSelect = false;
            this.grid3.Name = "grid3";
            this.grid3.RowHeadersVisible = false;
            this.grid3.Size = new System.Drawing.Size(365, 482);
            this.grid3.TabIndex = 8;
            this.grid3.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.grid3_CellPainting);
            // 
            // sz
            // 
            this.sz.DataPropertyName = "sz";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sz.DefaultCellStyle = dataGridViewCellStyle4;
            this.sz.HeaderText = "Размер";
            this.sz.Name = "sz";
            this.sz.ReadOnly = true;
            // 
            // h
            // 
            this.h.DataPropertyName = "h";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.h.DefaultCellStyle = dataGridViewCellStyle5;
            this.h.HeaderText = "Толщина";
            this.h.Name = "h";
            this.h.ReadOnly = true;
            this.h.Visible = false;
            this.h.Width = 50;
            // 
            // w
            // 
            this.w.DataPropertyName = "w";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.w.DefaultCellStyle = dataGridViewCellStyle6;
            this.w.HeaderText = "Ширина";
            this.w.Name = "w";
            this.w.ReadOnly = true;
            this.w.Visible = false;
            this.w.Width = 50;
            // 
            // l
            // 
            this.l.DataPropertyName = "l";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.l.DefaultCellStyle = dataGridViewCellStyle7;
            this.l.HeaderText = "Длина";
            this.l.Name = "l";
            this.l.ReadOnly = true;
            this.l.Visible = false;
            this.l.Width = 50;
            // 
            // qtyreal
            // 
            this.qtyreal.DataPropertyName = "qtyreal";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.qtyreal.DefaultCellStyle = dataGridViewCellStyle8;
            this.qtyreal.HeaderText = "Выход Шт.";
            this.qtyreal.Name = "qtyreal";
            this.qtyreal.ReadOnly = true;
            this.qtyreal.Width = 50;
            // 
            // vreal
            // 
            this.vreal.DataPropertyName = "vreal";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N6";
            this.vreal.DefaultCellStyle = dataGridViewCellStyle9;
            this.vreal.HeaderText = "Выход M.Куб";
            this.vreal.Name = "vreal";
            this.vreal.ReadOnly = true;
            this.vreal.Width = 70;
            // 
            // qtyneed
            // 
            this.qtyneed.DataPropertyName = "qtyneed";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.qtyneed.DefaultCellStyle = dataGridViewCellStyle10;
            this.qtyneed.HeaderText = "Требуется Шт.";
            this.qtyneed.Name = "qtyneed";
            this.qtyneed.Width = 50;
            // 
            // vneed
            // 
            this.vneed.DataPropertyName = "vneed";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N6";
            this.vneed.DefaultCellStyle = dataGridViewCellStyle11;
            this.vneed.HeaderText = "Требуется М. Куб.";
            this.vneed.Name = "vneed";
            this.vneed.Width = 70;
            // 
            // storereport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1492, 596);
            this.Controls.Add(this.pp);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "storereport";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.storereport_FormClosed);
            this.Load += new System.EventHandler(this.storereport_Load);
            this.SizeChanged += new System.EventHandler(this.storereport_SizeChanged);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid2)).EndInit();
            this.pp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
