/*
 * Checks the print layout form against the sample database. One test sets the diameter range and
 * column count and presses the print button, cancelling the printer dialog from a timer. It then
 * calls the page handler twice on bitmap pages and samples pixels. The other test checks that each
 * control change reaches parameters1 at once and comes back when the form is reopened. Both reach
 * private controls and handlers by reflection through TestDb.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CutLog.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Showing the form and pumping messages once lets its load-time work run before the test
        /// reads or changes its controls.
        /// </summary>
        static printlayout OpenPrint()
        {
            printlayout p = new printlayout(0);
            p.Show();
            Application.DoEvents();
            return p;
        }

        /// <summary>Страница 850 x 700 при 100 точках на дюйм: в полях 650 x 600 помещается один ряд из двух кругов</summary>
        static PrintPageEventArgs Page(out Bitmap bmp)
        {
            // Margins are left 100, top 40, width 650 and height 600; the resolution matches the
            // 100 dots per inch the expected pixel positions assume.
            bmp = new Bitmap(850, 700);
            bmp.SetResolution(100, 100);
            Graphics g = Graphics.FromImage(bmp);
            g.Clear(Color.White);
            PageSettings settings = new PageSettings();
            settings.Landscape = false;
            return new PrintPageEventArgs(g, new Rectangle(100, 40, 650, 600), new Rectangle(0, 0, 850, 700), settings);
        }

        /// <summary>
        /// Looks for any pixel darker than half brightness in a 5 x 5 square, so a line drawn a dot
        /// or two off the expected point still counts; the point must stay two dots inside the
        /// bitmap or GetPixel throws.
        /// </summary>
        static bool Dark(Bitmap bmp, int x, int y)
        {
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                    if (bmp.GetPixel(x + dx, y + dy).GetBrightness() < 0.5) return true;
            return false;
        }

        [Fact]
        public void Print_draws_each_diameter_of_the_range_with_its_boards_and_asks_for_another_page_when_full()
        {
            TestDb.OpenSample();
            printlayout p = OpenPrint();
            TestDb.Field<NumericUpDown>(p, "d1").Value = 280;
            TestDb.Field<NumericUpDown>(p, "d2").Value = 300;
            TestDb.Field<NumericUpDown>(p, "col").Value = 2;

            // печать доходит до диалога принтера; его закрываем, а страницы рисуем сами на картинке
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is printlayout) && f.Modal);
                if (dialog == null) return;
                t.Stop();
                dialog.DialogResult = DialogResult.Cancel;
            };
            t.Start();
            TestDb.Call(p, "button1_Click", null, EventArgs.Empty);

            Bitmap first;
            PrintPageEventArgs page1 = Page(out first);
            // Each call is expected to draw the diameters after those already drawn, so page1 and
            // page2 must be rendered in this order on the same form.
            TestDb.Call(p, "pd_PrintPage", p, page1);
            Assert.True(page1.HasMorePages);
            // круги D280 и D290: сторона 0.46 ширины полей, левые края кругов на середине высоты
            Assert.True(Dark(first, 100, 189));
            Assert.True(Dark(first, 458, 189));
            // верхний край доски 50 x 150 D280 (topx 50): 25 мм над центром при 299 / 280 точек на мм
            Assert.True(Dark(first, 250, 163));
            Assert.False(Dark(first, 250, 140));

            Bitmap second;
            PrintPageEventArgs page2 = Page(out second);
            TestDb.Call(p, "pd_PrintPage", p, page2);
            Assert.False(page2.HasMorePages);
            // The second page starts over at the left margin, so D300 takes the first place.
            Assert.True(Dark(second, 100, 189));
            Assert.False(Dark(second, 458, 189)); // D300 - последний
            // topx 105 gives 52.5 mm, and 189 − 52.5 × 299 / 300 ≈ 137.
            Assert.True(Dark(second, 250, 137)); // доска D300 с topx 105
        }

        [Fact]
        public void Print_settings_are_written_at_once_and_shown_again()
        {
            TestDb.OpenSample();
            printlayout p = OpenPrint();
            // A fresh database is expected to open the form with d1 at 100 and col at 2.
            Assert.Equal(100, TestDb.Field<NumericUpDown>(p, "d1").Value);
            Assert.Equal(2, TestDb.Field<NumericUpDown>(p, "col").Value);
            TestDb.Field<NumericUpDown>(p, "d1").Value = 250;
            TestDb.Field<NumericUpDown>(p, "d2").Value = 400;
            TestDb.Field<NumericUpDown>(p, "col").Value = 1;
            TestDb.Field<CheckBox>(p, "checkBox2").Checked = true;
            // Scalar returns SQLite integers as long, hence the L literals; each value must
            // already be stored before Close.
            Assert.Equal(250L, TestDb.Scalar("select diam1 from parameters1"));
            Assert.Equal(400L, TestDb.Scalar("select diam2 from parameters1"));
            Assert.Equal(1L, TestDb.Scalar("select col from parameters1"));
            Assert.True(Convert.ToBoolean(TestDb.Scalar("select notprinttext from parameters1")));
            p.Close();

            printlayout again = OpenPrint();
            Assert.Equal(250, TestDb.Field<NumericUpDown>(again, "d1").Value);
            Assert.Equal(400, TestDb.Field<NumericUpDown>(again, "d2").Value);
            Assert.Equal(1, TestDb.Field<NumericUpDown>(again, "col").Value);
            Assert.True(TestDb.Field<CheckBox>(again, "checkBox2").Checked);
            // The private field notprinttext is expected to follow checkBox2 after reopening.
            Assert.True(TestDb.Field<bool>(again, "notprinttext"));
            again.Close();
        }
    }
}
