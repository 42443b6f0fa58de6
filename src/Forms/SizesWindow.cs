/*
 * Main window: binds the task table held by CutLogDatabase to a read-only grid with single
 * full-row selection. Buttons on a 180-pixel panel docked to the right open the cutting map,
 * analytics and print layout for the selected task, plus help. Each task button asks rowtask for
 * the task's row index and returns at once when that index is negative.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CutLog;
using CutLog.Forms;

namespace Form_sizes
{
    /// <summary>
    /// Окно размеров (главное окно): список задач, а на panel1 - кнопки форм выбранной задачи
    /// </summary>
    public class SizesWindow : Form
    {
        public CustomDataGridView grid;
        public Panel panel1;
        private Button map;
        private Button analytics;
        private Button print;
        private Button help;

        public SizesWindow()
        {
            InitializeComponent();
            // The grid shows the shared table itself, so rowtask can map a grid row back to a
            // table row through its DataRowView even after sorting.
            grid.DataSource = CutLogDatabase.tasks;
        }

        /// <summary>Строка выбранной задачи в CutLogDatabase.tasks, -1 если задач нет</summary>
        private int rowtask()
        {
            // строка таблицы, а не место в сетке: сетку можно отсортировать
            return grid.CurrentRow == null ? -1 : CutLogDatabase.tasks.Rows.IndexOf(((DataRowView)grid.CurrentRow.DataBoundItem).Row);
        }

        private void map_Click(object sender, EventArgs e)
        {
            if (rowtask() < 0) return;
            using (DrawingShapes ds = new DrawingShapes(0, 0, rowtask())) ds.ShowDialog();
        }

        private void analytics_Click(object sender, EventArgs e)
        {
            if (rowtask() < 0) return;
            new analitic1(rowtask()).Show();
        }

        private void print_Click(object sender, EventArgs e)
        {
            if (rowtask() < 0) return;
            new printlayout(rowtask()).ShowDialog();
        }

        private void help_Click(object sender, EventArgs e)
        {
            new CutLog.Help().Show();
        }

        private void InitializeComponent()
        {
            grid = new CustomDataGridView();
            panel1 = new Panel();
            map = new Button();
            analytics = new Button();
            print = new Button();
            help = new Button();
            panel1.SuspendLayout();
            SuspendLayout();

            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Dock = DockStyle.Fill;
            grid.Name = "grid";

            map.Location = new Point(10, 10);
            map.Size = new Size(160, 30);
            map.Name = "map";
            map.Text = "Карта раскроя";
            map.Click += map_Click;

            analytics.Location = new Point(10, 50);
            analytics.Size = new Size(160, 30);
            analytics.Name = "analytics";
            analytics.Text = "Аналитика";
            analytics.Click += analytics_Click;

            print.Location = new Point(10, 90);
            print.Size = new Size(160, 30);
            print.Name = "print";
            print.Text = "Печать";
            print.Click += print_Click;

            help.Location = new Point(10, 130);
            help.Size = new Size(160, 30);
            help.Name = "help";
            help.Text = "Справка";
            help.Click += help_Click;

            panel1.Controls.Add(map);
            panel1.Controls.Add(analytics);
            panel1.Controls.Add(print);
            panel1.Controls.Add(help);
            panel1.Dock = DockStyle.Right;
            panel1.Name = "panel1";
            panel1.Width = 180;

            ClientSize = new Size(900, 450);
            Controls.Add(grid);
            Controls.Add(panel1);
            Name = "SizesWindow";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Размеры";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
