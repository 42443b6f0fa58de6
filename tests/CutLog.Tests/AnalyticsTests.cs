/*
 * Checks the analytics form analitic1 on the sample database from TestDb: the grid and size
 * headers, the yellow and green cell pair drawn for each diameter variant, dragging, help,
 * resizing, writing checked priority sizes, and opening a map from a cell. OpenAnalytics builds
 * every form for task row 0. Pair finds a variant's two CircuitCell controls by d_main and vers,
 * and Widths orders their widths so that index 0 is the wider, yellow cell and index 1 the green
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CutLog.Forms;
using Form_sizes;
using Xunit;

namespace CutLog.Tests
{
    public class AnalyticsTests
    {
        public static analitic1 OpenAnalytics()
        {
            // Both fields are static, so they are reset before each new form instead of carrying
            // over a report from an earlier test.
            storereport.isactive = 0;
            analitic1.ReportForm = null;
            analitic1 a = new analitic1(0);
            a.Show();
            Application.DoEvents();
            return a;
        }

        /// <summary>Ширины пары клеток (желтая и зеленая) диаметра и варианта, большая первой</summary>
        static int[] Widths(analitic1 a, int d_main, int vers)
        {
            return Pair(a, d_main, vers).Select(c => c.Width).OrderByDescending(w => w).ToArray();
        }

        static List<CircuitCell> Pair(analitic1 a, int d_main, int vers)
        {
            return a.ChartPanel.Controls.OfType<CircuitCell>().Where(c => c.d_main == d_main && c.vers == vers).ToList();
        }

        [Fact]
        public void Analytics_shows_sizes_headers_and_a_cell_pair_per_variant_framing_the_main_one()
        {
            TestDb.OpenSample();
            analitic1 a = OpenAnalytics();

            Assert.Equal(3, TestDb.Field<CustomDataGridView>(a, "grid1").Rows.Count);
            Assert.Equal(new[] { "D280", "D290", "D300" }, TestDb.Field<Panel>(a, "pt").Controls.OfType<Label>().Select(l => l.Text).OrderBy(t => t));
            // Ten cells make five variant pairs; mvers 0 marks the main variant of its diameter
            // and -1 any other, and the other variant's pair lies lower in the chart.
            Assert.Equal(10, a.ChartPanel.Controls.OfType<CircuitCell>().Count());
            Assert.All(Pair(a, 600, 0), c => Assert.Equal(0, c.mvers));
            Assert.All(Pair(a, 600, 1), c => Assert.Equal(-1, c.mvers));
            Assert.True(Pair(a, 600, 1)[0].Top > Pair(a, 600, 0)[0].Top);

            // шапка и строки перетаскиваются, диаграмма за ними
            Panel pt = TestDb.Field<Panel>(a, "pt");
            int left = pt.Left;
            a.pt_MouseDown(pt, new MouseEventArgs(MouseButtons.Left, 1, 100, 5, 0));
            // Pressing at x 100 and moving to x 40 shifts the header 60 pixels to the left, and
            // the chart panel takes the same Left.
            a.pt_MouseMove(pt, new MouseEventArgs(MouseButtons.Left, 0, 40, 5, 0));
            a.pl_MouseUp(pt, null);
            Assert.Equal(left - 60, pt.Left);
            Assert.Equal(pt.Left, a.ChartPanel.Left);

            TestDb.Key(a, Keys.F1);
            Assert.Single(a.OwnedForms.OfType<HelpWindow>());

            // размеры до низа окна, не дальше
            a.WindowState = FormWindowState.Normal;
            a.ClientSize = new System.Drawing.Size(1000, 500);
            Assert.Equal(a.ClientSize.Height, TestDb.Field<CustomDataGridView>(a, "grid1").Bottom);
            a.Close();
        }

        [Fact]
        public void A_cell_is_as_wide_as_the_useful_volume_of_full_length_boards_against_the_log()
        {
            TestDb.OpenSample();
            // доска 25 x 100 у края: дальний угол между заболонью и комлем, выходит короче
            TestDb.Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (9, 1, 2, 600, 0, 300, -100, 0)");
            analitic1 a = OpenAnalytics();

            // Width is volume divided by the log figure, times 70, truncated: 0.105 / 0.4241 * 70
            // = 17.33 gives 17 pixels for 600 variant 0, which stays at 0.105 because the board
            // inserted above comes out short and adds nothing.
            Assert.Equal((int)(0.045 / 0.3695 * 70), Widths(a, 560, 0)[0]);
            Assert.Equal((int)(0.03 / 0.3963 * 70), Widths(a, 580, 1)[0]);
            Assert.Equal((int)(0.105 / 0.4241 * 70), Widths(a, 600, 0)[0]);
            Assert.Equal((int)(0.06 / 0.4241 * 70), Widths(a, 600, 1)[0]);
            Assert.True(Widths(a, 600, 0)[1] <= 1); // зеленых размеров еще нет (Mono не делает контрол уже 1 точки)

            // заболонь по проценту задачи: 80 % от 560 - 448, дальний угол доски на 424 - доска целая
            TestDb.Exec("update tasks set checked_zabolon = 1");
            TestDb.Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (10, 1, 1, 560, 1, 150, -150, 0)");
            // Calling the refresh handler redraws the chart from the database, taking in the new
            // row and the task's sapwood setting.
            TestDb.Call(a, "button1_Click", null, EventArgs.Empty);
            Assert.Equal((int)(0.045 / 0.3695 * 70), Widths(a, 560, 1)[0]);
            a.Close();
        }

        [Fact]
        public void Checked_priority_sizes_are_written_and_the_chart_gets_their_green_part()
        {
            TestDb.OpenSample();
            analitic1 a = OpenAnalytics();
            CustomDataGridView grid = TestDb.Field<CustomDataGridView>(a, "grid1");
            Button refresh = TestDb.Field<Button>(a, "button1");
            Assert.False(refresh.Visible);

            int row = Enumerable.Range(0, a.MovTable.Rows.Count).Single(i => Convert.ToInt32(a.MovTable.Rows[i]["nn"]) == 3);
            grid.Rows[row].Cells["ch"].Value = true;
            Assert.True(refresh.Visible);
            refresh.PerformClick();

            Assert.True(Convert.ToBoolean(TestDb.Scalar("select ch from mov where nn = 3")));
            Assert.False(Convert.ToBoolean(TestDb.Scalar("select ch from mov where nn = 1")));
            // With size nn 3 checked, the green cell of 600 variant 1 is as wide as its yellow
            // one, while variant 0 keeps a green part of at most one pixel.
            Assert.Equal(Widths(a, 600, 1)[0], Widths(a, 600, 1)[1]);
            Assert.True(Widths(a, 600, 0)[1] <= 1);
            Assert.False(refresh.Visible);
            a.Close();
        }

        [Fact]
        public void Double_click_opens_that_map_and_after_make_main_the_frames_and_open_report_follow()
        {
            TestDb.OpenSample();
            analitic1 a = OpenAnalytics();
            TestDb.Field<Button>(a, "button2").PerformClick();
            storereport report = analitic1.ReportForm;
            // The test pumps messages until the report from button2 is visible; the real quantity
            // of 100 x 50 x 6000 boards in it starts at 0.
            TestDb.PumpUntil(() => report.Visible);
            Assert.Equal(0, ReportTests.Row(report, "100 x 50 x 6000")["qtyreal"]);

            DrawingShapes opened = null;
            Timer t = new Timer { Interval = 50 };
            // The map opened by the double-click blocks the test until it closes. This timer on
            // the same thread waits for the map to appear and stop blinking, then makes its
            // variant main, which closes the map.
            t.Tick += (s, e) =>
            {
                DrawingShapes ds = Application.OpenForms.OfType<DrawingShapes>().FirstOrDefault();
                if (ds == null || ds.blink.Enabled) return;
                t.Stop();
                opened = ds;
                ds.changevariant(null, null); // ссылка "Сделать основным"
            };
            t.Start();
            CircuitCell cell = Pair(a, 600, 1)[0];
            cell.this_doubleclick(cell, new MouseEventArgs(MouseButtons.Left, 2, 3, 3, 0));

            Assert.Equal(600, opened.log_d.d_main);
            Assert.Equal(1, opened.log_d.vers);
            // After the change the frames swap: variant 1 pairs carry mvers 0, variant 0 pairs
            // carry -1, and the open report's quantity rises to 24.
            Assert.All(Pair(a, 600, 1), c => Assert.Equal(0, c.mvers));
            Assert.All(Pair(a, 600, 0), c => Assert.Equal(-1, c.mvers));
            Assert.Equal(24, ReportTests.Row(report, "100 x 50 x 6000")["qtyreal"]);
            a.Close();
        }
    }
}
