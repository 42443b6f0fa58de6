/*
 * Tests the store report form, which is reached through the analytics form's button2 on the sample
 * database. The tests read the three grids and the chart panel: grid1 lists stores, grid2 the logs
 * of the chosen store, and grid3 received against needed boards by size. They edit cells as a user
 * would, then check that the database and the recomputed table follow. Helpers find grid rows by
 * cell text and pump messages when an update arrives later.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CutLog.Forms;
using Xunit;

namespace CutLog.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// The report form is taken from analitic1.ReportForm after the click; PumpUntil gives up
        /// after 10 s, so a report that never shows fails on the later asserts.
        /// </summary>
        static storereport OpenReport()
        {
            analitic1 a = AnalyticsTests.OpenAnalytics();
            TestDb.Field<Button>(a, "button2").PerformClick();
            storereport report = analitic1.ReportForm;
            TestDb.PumpUntil(() => report.Visible);
            return report;
        }

        static DataGridView Grid(storereport report, string name)
        {
            return TestDb.Field<DataGridView>(report, name);
        }

        /// <summary>Строка таблицы "получено / требуется" по размеру "w x h x l"</summary>
        public static DataRow Row(storereport report, string size)
        {
            // Single throws when no row or several rows carry this size, so every call also checks
            // that sizes are unique; sizes read width, height, length, e.g. mov 1 with w 150 and h
            // 50 is "150 x 50 x 6000".
            return ((DataTable)Grid(report, "grid3").DataSource).Rows.Cast<DataRow>().Single(r => (string)r["sz"] == size);
        }

        static void Edit(DataGridView grid, int row, string column, object value)
        {
            // The cell is made current before its value is set, as a user selects a cell before
            // typing into it.
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.Rows[row].Cells[column].Value = value;
        }

        static int RowOf(DataGridView grid, string column, object value)
        {
            // Values are compared as text, so an int 280 matches a numeric cell holding 280;
            // Single throws unless exactly one row matches.
            return Enumerable.Range(0, grid.Rows.Count).Single(i => grid.Rows[i].Cells[column].Value.ToString() == value.ToString());
        }

        [Fact]
        public void Report_opens_on_the_task_store_with_its_logs_yield_and_bars()
        {
            TestDb.OpenSample();
            TestDb.Exec("insert into stores (nn, describe, l, allshow) values (2, ?, 6000, 0)", "newer store");
            TestDb.Exec("insert into stores (nn, describe, l, allshow) values (3, ?, 4000, 0)", "other length");
            storereport report = OpenReport();

            DataGridView stores = Grid(report, "grid1");
            // Store 3 has length 4000 and is expected to be left out, so only stores 1 and 2 with
            // the task's length 6000 are listed; the current row is the task's store 1, and grid2
            // holds its three diameters.
            Assert.Equal(2, stores.Rows.Count);
            Assert.Equal(1L, Convert.ToInt64(((DataRowView)stores.CurrentRow.DataBoundItem)["nn"]));
            Assert.Equal(1L, TestDb.Scalar("select nn_stores from tasks where nn = 1"));
            Assert.Equal(3, Grid(report, "grid2").Rows.Count);

            Panel pp = TestDb.Field<Panel>(report, "pp");
            // Log volume is 3.695 + 1.9815 + 5.0892 = 10.7657 m³; 1.935 is the received volume
            // 1.755 + 0.18, so the yield text reads 17.97%.
            double vlog = 10 * 0.3695 + 5 * 0.3963 + 12 * 0.4241;
            Assert.Contains(pp.Controls.OfType<charttext>(), c => c.txt == "Полезный выход:  " + Math.Round(100 * (1.935 / vlog), 2).ToString() + "%");
            // по две полоски на размер: получено и требуется, в масштабе наибольшего объема (1.8)
            double m = 1.8 / report.ContentWidth;
            int[] bars = pp.Controls.OfType<chart1>().Select(c => c.Width).OrderBy(w => w).ToArray();
            // Each volume is divided by the volume per dot m; sorting both arrays makes the check
            // independent of the order in which bars are added.
            int[] expected = new[] { 1.755, 1.8, 0.18, 0.3, 0, 0.9 }.Select(v => Math.Max(1, (int)(v / m))).OrderBy(w => w).ToArray(); // Mono: не уже 1 точки
            Assert.Equal(expected, bars);
            Assert.Equal(3, pp.Controls.OfType<chartline>().Count());
            report.Close();
        }

        [Fact]
        public void Equal_sizes_from_all_diameters_make_one_row_and_wanted_boards_no_layout_yields_show_with_zero()
        {
            TestDb.OpenSample();
            // укороченная доска не идет в выход; заказ без количества не показывается
            TestDb.Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (9, 1, 2, 600, 0, 300, -100, 0)");
            TestDb.Exec("insert into mov (nn, nn_task, h, w, l, stoim, qty, v) values (4, 1, 40, 80, 6000, 1, 0, 0)");
            storereport report = OpenReport();

            DataTable t = (DataTable)Grid(report, "grid3").DataSource;
            // Rows follow mov 1, 2, 3; mov 4 has quantity 0 and is absent.
            Assert.Equal(new[] { "150 x 50 x 6000", "100 x 25 x 6000", "100 x 50 x 6000" }, t.Rows.Cast<DataRow>().Select(r => (string)r["sz"]));
            // Mov 1 has one vers 0 board in D280 and D290 and two in D300, so 1 × 10 + 1 × 5 + 2 ×
            // 12 = 39 boards; at 0.15 × 0.05 × 6 = 0.045 m³ each that is 1.755. Values are
            // compared as objects, so quantities must be int and volumes double.
            Assert.Equal(new object[] { 39, 40, 1.755, 1.8 }, new[] { "qtyreal", "qtyneed", "vreal", "vneed" }.Select(c => Row(report, "150 x 50 x 6000")[c]));
            // Mov 2 has one vers 0 board in D300, giving 12; mov 3 appears only in vers 1 layouts,
            // so it receives 0 yet keeps its 30 needed.
            Assert.Equal(new object[] { 12, 20, 0.18, 0.3 }, new[] { "qtyreal", "qtyneed", "vreal", "vneed" }.Select(c => Row(report, "100 x 25 x 6000")[c]));
            Assert.Equal(new object[] { 0, 30, 0.0, 0.9 }, new[] { "qtyreal", "qtyneed", "vreal", "vneed" }.Select(c => Row(report, "100 x 50 x 6000")[c]));

            // заболонь по проценту задачи: 80 % от 560 - 448, доска с дальним углом на 424 - целая
            TestDb.Exec("update tasks set checked_zabolon = 1");
            TestDb.Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (10, 1, 1, 560, 0, 150, -150, 0)");
            // The test expects button3_Click to rebuild the table from the database: the new D280
            // board of mov 1 adds 10 logs' worth, 39 + 10 = 49.
            report.button3_Click(null, EventArgs.Empty);
            Assert.Equal(49, Row(report, "150 x 50 x 6000")["qtyreal"]);
            report.Close();
        }

        [Fact]
        public void Stores_are_added_with_60_diameters_described_and_deleted_after_the_question()
        {
            TestDb.OpenSample();
            storereport report = OpenReport();
            // button1 is expected to add store 2 and switch the task to it; its log rows run from
            // 100 to 690 in steps of 10, (690 − 100) / 10 + 1 = 60.
            report.button1_Click(null, EventArgs.Empty);
            Assert.Equal(2L, TestDb.Scalar("select count(*) from stores"));
            // в новом складе бревен нет: полоски "требуется" в масштабе наибольшей (1.8)
            Assert.Equal(2L, TestDb.Scalar("select nn_stores from tasks"));
            double m = 1.8 / report.ContentWidth;
            // With no logs the three received bars are 0 and widen to one dot; the needed bars
            // stay 1.8, 0.3 and 0.9.
            int[] expected = new[] { 1.8, 0.3, 0.9, 0, 0, 0 }.Select(v => Math.Max(1, (int)(v / m))).OrderBy(w => w).ToArray();
            Assert.Equal(expected, TestDb.Field<Panel>(report, "pp").Controls.OfType<chart1>().Select(c => c.Width).OrderBy(w => w).ToArray());
            Assert.Equal(60L, TestDb.Scalar("select count(*) from storesmov where nn_stores = 2"));
            Assert.Equal(100L, TestDb.Scalar("select min(d_main) from storesmov where nn_stores = 2"));
            Assert.Equal(690L, TestDb.Scalar("select max(d_main) from storesmov where nn_stores = 2"));

            DataGridView stores = Grid(report, "grid1");
            int row = RowOf(stores, "describe", "Комментарий для склада № 2");
            Edit(stores, row, "describe", "north");
            // The description edit must reach the database straight away, with no separate save
            // step.
            Assert.Equal("north", TestDb.Scalar("select describe from stores where nn = 2"));

            // Answer is armed before the click, because the click does not return until the
            // question box is answered; Yes lets the store and its 60 log rows be deleted.
            TestDb.Answer("Внимание !", DialogResult.Yes);
            TestDb.Call(stores, "OnCellContentClick", new DataGridViewCellEventArgs(0, row));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from stores where nn = 2"));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from storesmov where nn_stores = 2"));
            Assert.Equal(1, stores.Rows.Count);
            report.Close();
        }

        [Fact]
        public void Log_counts_diameter_filter_and_wanted_boards_are_edited_and_the_report_follows()
        {
            TestDb.OpenSample();
            TestDb.Exec("insert into storesmov (nn, nn_stores, l, d_main, qty) values (4, 1, 6000, 310, 0)");
            storereport report = OpenReport();
            DataGridView logs = Grid(report, "grid2");

            // D310 has qty 0 and stays hidden until button2 switches to all logs, a choice also
            // stored as allshow 1.
            Assert.Equal(3, logs.Rows.Count); // только имеющиеся
            TestDb.Field<Button>(report, "button2").PerformClick();
            Assert.Equal(4, logs.Rows.Count);
            Assert.Equal(1L, TestDb.Scalar("select allshow from stores where nn = 1"));

            Edit(logs, RowOf(logs, "d_main", 280), "qty", 20);
            Assert.Equal(20L, TestDb.Scalar("select qty from storesmov where nn_stores = 1 and d_main = 280"));
            // Ten more D280 logs add ten boards of mov 1: 39 + 10 = 49.
            Assert.Equal(49, Row(report, "150 x 50 x 6000")["qtyreal"]);

            DataGridView wanted = Grid(report, "grid3");
            Edit(wanted, RowOf(wanted, "sz", "100 x 25 x 6000"), "qtyneed", 10);
            // PumpUntil waits because the recomputed row is expected only after queued messages
            // run; 10 × 0.1 × 0.025 × 6 = 0.15 m³.
            TestDb.PumpUntil(() => (double)Row(report, "100 x 25 x 6000")["vneed"] == 0.15);
            Assert.Equal(10L, TestDb.Scalar("select qty from mov where nn = 2"));
            Assert.Equal(0.15, (double)TestDb.Scalar("select v from mov where nn = 2"), 6);

            Edit(wanted, RowOf(wanted, "sz", "100 x 50 x 6000"), "vneed", 1.2);
            // The needed volume becomes a count, 1.2 / (0.1 × 0.05 × 6) = 40 boards, which is also
            // written to mov 3.
            TestDb.PumpUntil(() => (int)Row(report, "100 x 50 x 6000")["qtyneed"] == 40);
            Assert.Equal(40, Row(report, "100 x 50 x 6000")["qtyneed"]); // размер без выхода: новое требуется остается
            Assert.Equal(40L, TestDb.Scalar("select qty from mov where nn = 3"));
            report.Close();
        }
    }
}
