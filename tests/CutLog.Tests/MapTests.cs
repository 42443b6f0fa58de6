/*
 * Drives the cutting map DrawingShapes on the sample database: opening at a diameter and variant,
 * choosing, moving, turning, copying and deleting boards by keys and mouse, sticking to a
 * neighbour, sapwood limits, switching diameter with and without saving, saving and leaving, the
 * variant panel and the Alt circles. OpenMap shows a map and pumps messages until the blink timer
 * stops, which is when the variant panel built on another thread is in place. Board picks a board,
 * Drag moves it through its mouse handlers and Moving reads back what the database holds, so tests
 * can compare the form with what was written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Form_sizes;
using Xunit;

namespace CutLog.Tests
{
    public class MapTests
    {
        public static DrawingShapes OpenMap(int diameter, int vers)
        {
            // Zero diameter and variant open the last diameter; the third argument is the task
            // row, as the sizes window passes it.
            DrawingShapes f = new DrawingShapes(diameter, vers, 0);
            f.Show();
            // paintpanel останавливает мигание, когда панель вариантов готова
            TestDb.PumpUntil(() => !f.blink.Enabled);
            return f;
        }

        static List<Rect_> Rects(DrawingShapes f)
        {
            return f.Controls.OfType<Rect_>().ToList();
        }

        static Rect_ Board(DrawingShapes f, int nn_mov, double top)
        {
            // A board is told apart by size number nn_mov and top; the sample has two size-1
            // boards, at tops 105 and -5.
            return Rects(f).Single(r => r.nn_mov == nn_mov && r.top == top);
        }

        static long Moving(int nn, string column)
        {
            // Reads the database, not the form's moving table, so a value changes here only once
            // the form has written it.
            return Convert.ToInt64(TestDb.Scalar("select " + column + " from moving where nn = ?", nn));
        }

        static void Drag(Rect_ r, int dx, int dy)
        {
            // Presses at (5, 5), moves by dx and dy pixels and releases there; callers multiply
            // map units by the truncated scale.
            r.lbl_MouseDown(r, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            r.lbl_MouseMove(r, new MouseEventArgs(MouseButtons.Left, 0, 5 + dx, 5 + dy, 0));
            r.lbl_MouseUp(r, new MouseEventArgs(MouseButtons.Left, 1, 5 + dx, 5 + dy, 0));
        }

        static string Yield(double volume, double ratio)
        {
            // Percentage with two decimals: for example, 0.105 * 100 / 0.4241 = 24.758 is shown as
            // 24.76, with the current culture's separator.
            return "Зачетный процент выхода " + (volume * 100 / ratio).ToString("F02");
        }

        [Fact]
        public void Map_opens_at_the_last_diameter_with_circles_boards_and_yields()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);

            Assert.Equal("Основной диаметр 300", f.label1.Text);
            Assert.Equal("Диаметр комеля 320", f.label2.Text);
            Assert.All(new Control[] { f.CircExt1, f.CircMain1, f.CircZabolon1, f.CircNuclear1 }, c => Assert.Contains(c, f.Controls.Cast<Control>()));
            // три доски варианта 0 и одна новая (для размера без раскладки) справа от бревна
            Assert.Equal(4, Rects(f).Count);
            // Only the placed boards get the full length 12000; the unplaced one has l_real 0.
            Assert.Equal(3, Rects(f).Count(r => r.l_real == 12000));
            Assert.Equal(Yield(0.105, 0.4241), f.label6.Text);
            Assert.Equal("Фактический процент выхода " + (0.105 * 100 / 0.4241).ToString("F02"), f.label9.Text);
            f.Close();
        }

        [Fact]
        public void Map_from_analytics_shows_the_given_variant_and_its_link_makes_it_main()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(600, 1);

            // label7 shows vers plus one, so variant 1 reads 2.
            Assert.Equal("2", f.label7.Text);
            Assert.Equal(2, Rects(f).Count(r => r.l_real > 0 && r.nn_mov == 3));
            Assert.True(f.ChangeVariantLabel.Visible);

            TestDb.Call(f.ChangeVariantLabel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            Assert.True(f.makemain);
            Assert.True(f.IsDisposed);
            // circ keys a diameter by 300, while moving and the map use the doubled 600.
            Assert.Equal(1L, TestDb.Scalar("select vers from circ where d_main = 300"));
        }

        [Fact]
        public void Keys_move_turn_copy_and_delete_the_selected_board()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            Rect_ b1 = Board(f, 1, 105);
            Rect_ b2 = Board(f, 1, -5);
            b2.lbl_MouseDown(b2, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            b1.lbl_MouseDown(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            b1.lbl_MouseUp(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // Pressing b2 and then b1 leaves only b1 selected, and b1 becomes SelectedRect.
            Assert.Same(b1, f.SelectedRect);
            Assert.True(b1.select);
            Assert.False(b2.select);

            TestDb.Key(f, Keys.Right); // полмиллиметра
            // leftx goes from -150 to -149, so one stored unit is half a millimetre; Ctrl+Right
            // then adds one kerf, w_cutt.
            Assert.Equal(-149.0, Convert.ToDouble(f.moving.Rows[b1.ind]["leftx"]));
            TestDb.Ctrl(f, Keys.Right); // пропил
            Assert.Equal(-149.0 + f.w_cutt, Convert.ToDouble(f.moving.Rows[b1.ind]["leftx"]));

            TestDb.Key(f, Keys.Tab);
            Assert.True((bool)f.moving.Rows[b1.ind]["turn"]);
            // Tab sets turn and swaps the board's on-screen width and height.
            Assert.True(b1.Height > b1.Width);

            int rows = f.moving.Rows.Count;
            TestDb.Key(f, Keys.C);
            Rect_ copy = f.SelectedRect;
            Assert.NotSame(b1, copy);
            Assert.Equal(rows + 1, f.moving.Rows.Count);
            // The copy gets its own moving row, is shifted one kerf down and to the right of b1,
            // and becomes the selection.
            Assert.Equal(b1.top - f.w_cutt, copy.top);
            Assert.Equal(b1.left + f.w_cutt, copy.left);

            TestDb.Key(f, Keys.Escape);
            Assert.True(copy.IsDisposed);
            Assert.Null(f.SelectedRect);
            // Escape on the fresh copy disposes it, drops its row and clears the selection.
            Assert.Equal(rows, f.moving.Rows.Count);

            b1.lbl_MouseDown(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            TestDb.Key(f, Keys.Delete);
            // Delete keeps the row in the table, marked Deleted.
            Assert.Equal(DataRowState.Deleted, f.moving.Rows[b1.ind].RowState);
            f.Close();
        }

        [Fact]
        public void A_dropped_board_sticks_one_kerf_from_its_neighbour_until_switched_off_and_yields_follow()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            int s = (int)f.scale;
            Rect_ b2 = Board(f, 1, -5); // под b1 с зазором в два пропила

            Drag(b2, 0, -3 * s); // зазор 7 - меньше двух пропилов
            // Dragging up by 3 gives top -2, a gap of 7, which is under two kerfs, so the board
            // snaps to top 0 with a one-kerf gap of 5.
            Assert.Equal(0.0, b2.top);
            Drag(b2, 0, 20 * s); // зазор 25 - остается
            Assert.Equal(-20.0, b2.top);
            // The drop is written to the form's moving table at once.
            Assert.Equal(-20.0, Convert.ToDouble(f.moving.Rows[b2.ind]["topx"]));

            ToolStripMenuItem item = TestDb.Field<ToolStripMenuItem>(f, "ОтключитьАвтоприклеивание");
            item.PerformClick();
            Assert.False(f.автоприклеивание);
            // The menu item flips the switch and changes its own text.
            Assert.Equal("Включить автоприклеивание", item.Text);
            Drag(b2, 0, -17 * s); // зазор 8, но автоприклеивание выключено
            Assert.Equal(-3.0, b2.top);

            Rect_ b3 = Board(f, 2, 160);
            Drag(b3, 400 * s, 0); // за пределы бревна
            Assert.Equal(0, b3.l_real);
            // Outside the log the size-2 board gets no length, and the counted volume drops from
            // 0.105 to 0.09.
            Assert.Equal(Yield(0.09, 0.4241), f.label6.Text);
            f.Close();
        }

        [Fact]
        public void Sapwood_box_and_rim_drive_the_circle_and_the_task_percentage_applies_when_off()
        {
            TestDb.OpenSample(checkedZabolon: true); // 80 % в задаче
            TestDb.Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (9, 1, 2, 600, 2, 50, -100, 0)"); // третий вариант 300
            DrawingShapes f = OpenMap(0, 0);
            Assert.Equal(3, f.vp.Controls.OfType<vers_circ>().Count());
            // панель вариантов у правого края не закрывает ограничения пиления
            Point box = f.panel1.Location + new Size(f.checked_zabolon.Left + f.checked_zabolon.Width / 2, f.checked_zabolon.Top + f.checked_zabolon.Height / 2);
            Assert.Same(f.panel1, f.GetChildAtPoint(box));
            Assert.False(f.checked_zabolon.Checked);
            // With the map's box off, the task's 80 % applies: 80 % of 600 is 480.
            Assert.Equal(480, f.log_d.d_zabolon);
            Assert.True(f.textBox1.Visible);

            f.checked_zabolon.Checked = true;
            Assert.False(f.textBox1.Visible);
            Assert.True(f.mm_zabolon.Enabled);
            f.mm_zabolon.Value = 200;
            // mm_zabolon 200 gives d_zabolon 400, twice the box value, and the circle's pixel
            // diameter is that value times scale, truncated.
            Assert.Equal(400, f.log_d.d_zabolon);
            Assert.Equal((int)(400 * f.scale), f.CircZabolon1.diameter_);

            Circ_ c = f.CircZabolon1;
            int s = (int)f.scale;
            c.lbl_MouseDown(c, new MouseEventArgs(MouseButtons.Left, 1, c.Width - 2, c.Width / 2, 0));
            c.lbl_MouseMove(c, new MouseEventArgs(MouseButtons.Left, 0, c.Width / 2 + 250 * s, c.Width / 2, 0));
            c.lbl_MouseUp(c, null);
            // Grabbing the rim two pixels inside the right edge and pulling it to 250 * s pixels
            // from the centre sets the box to 250.
            Assert.Equal(250, f.mm_zabolon.Value);
            f.Close();
        }

        [Fact]
        public void Diameter_changes_with_and_without_saving_and_by_typed_centimetres()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            Board(f, 1, 105).lbl_MouseDown(Board(f, 1, 105), new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            TestDb.Key(f, Keys.Right);

            TestDb.Ctrl(f, Keys.L); // предыдущий без сохранения
            Assert.Equal("Основной диаметр 290", f.label1.Text);
            // Leaving without saving keeps leftx at -150 in the database.
            Assert.Equal(-150L, Moving(1, "leftx"));
            TestDb.Key(f, Keys.Delete); // выбранная доска осталась на 300
            Assert.DoesNotContain(f.moving.Rows.Cast<DataRow>(), r => r.RowState == DataRowState.Deleted);
            TestDb.Ctrl(f, Keys.R);
            TestDb.Ctrl(f, Keys.R); // дальше последнего диаметра не идет
            Assert.Equal("Основной диаметр 300", f.label1.Text);

            Rect_ b1 = Board(f, 1, 105);
            b1.lbl_MouseDown(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            TestDb.Key(f, Keys.Right);
            // другая программа пишет в базу: сохранить нельзя, диаметр не меняется
            SQLiteConnection other = new SQLiteConnection(CutLogDatabase.connection.ConnectionString);
            other.Open();
            // begin immediate takes the write lock on a second connection, so the save before
            // moving fails; the warning box is answered OK and the map stays at 300.
            new SQLiteCommand("begin immediate", other).ExecuteNonQuery();
            TestDb.Answer("Внимание !", DialogResult.OK);
            TestDb.Call(f, "PrevDiam_Click", null, EventArgs.Empty);
            Assert.Equal("Основной диаметр 300", f.label1.Text);
            new SQLiteCommand("commit", other).ExecuteNonQuery();
            other.Close();
            TestDb.Call(f, "PrevDiam_Click", null, EventArgs.Empty); // предыдущий с сохранением
            Assert.Equal("Основной диаметр 290", f.label1.Text);
            // Once the lock is released, the same call saves and moves: leftx is -149 in the
            // database and the diameter is 290.
            Assert.Equal(-149L, Moving(1, "leftx"));

            TestDb.Ctrl(f, Keys.F);
            f.findbox.Text = "28";
            // Ctrl+F opens findbox; 28 and Enter move the map to 280, and the box is set to null
            // after use.
            f.keyp_findbox(f.findbox, new KeyPressEventArgs('\r'));
            Assert.Equal("Основной диаметр 280", f.label1.Text);
            Assert.Null(f.findbox);
            // None of these inputs moves the map off 280.
            foreach (string wrong in new[] { "95", "45", "3" })
            {
                TestDb.Ctrl(f, Keys.F);
                f.findbox.Text = wrong;
                f.keyp_findbox(f.findbox, new KeyPressEventArgs('\r'));
                Assert.Equal("Основной диаметр 280", f.label1.Text);
            }
            // Waits for the variant panel of the last switch before closing.
            TestDb.PumpUntil(() => !f.blink.Enabled);
            f.Close();
        }

        [Fact]
        public void Save_and_exit_writes_boards_and_circ_and_exit_without_saving_writes_nothing()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            f.checked_nuclear.Checked = true;
            f.mm_nuclear.Value = 20;
            Rect_ b1 = Board(f, 1, 105);
            b1.lbl_MouseDown(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            TestDb.Key(f, Keys.Right);
            Rect_ b3 = Board(f, 2, 160);
            b3.lbl_MouseDown(b3, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // Escape on b3, a saved board with nn 3, takes it off the map; the save below removes
            // its row from the database.
            TestDb.Key(f, Keys.Escape);

            // другая программа читает базу: запись не проходит, форма и изменения остаются, повтор их записывает
            SQLiteConnection other = new SQLiteConnection(CutLogDatabase.connection.ConnectionString);
            other.Open();
            // An open read transaction on a second connection holds a shared lock, so the first
            // Ctrl+S fails: the form stays open and leftx is still -150.
            new SQLiteCommand("begin; select count(*) from moving;", other).ExecuteScalar();
            TestDb.Answer("Внимание !", DialogResult.OK);
            TestDb.Ctrl(f, Keys.S);
            Assert.False(f.IsDisposed);
            Assert.Equal(-150L, Moving(1, "leftx"));
            new SQLiteCommand("commit", other).ExecuteNonQuery();
            other.Close();

            // The second Ctrl+S writes and closes: the moved board, the removed one, the new board
            // and the nuclear settings in circ.
            TestDb.Ctrl(f, Keys.S);
            Assert.True(f.IsDisposed);
            Assert.Equal(-149L, Moving(1, "leftx"));
            Assert.Equal(0L, TestDb.Scalar("select count(*) from moving where nn = 3"));
            // новая доска размера без раскладки записана под следующим номером
            Assert.Equal(3L, Moving(9, "nn_mov"));
            Assert.Equal(20L, TestDb.Scalar("select mm_nuclear from circ where d_main = 300"));
            Assert.True(Convert.ToBoolean(TestDb.Scalar("select checked_nuclear from circ where d_main = 300")));

            DrawingShapes g = OpenMap(0, 0);
            b1 = Board(g, 1, 105);
            b1.lbl_MouseDown(b1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            TestDb.Key(g, Keys.Right);
            // Ctrl+Q closes without writing, so leftx stays at -149.
            TestDb.Ctrl(g, Keys.Q);
            Assert.True(g.IsDisposed);
            Assert.Equal(-149L, Moving(1, "leftx"));
        }

        [Fact]
        public void Arrow_buttons_move_the_circles_and_placed_boards()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            Rect_ placed = Board(f, 1, 105);
            Rect_ unplaced = Rects(f).Single(r => r.l_real == 0);
            Point c = f.CircExt1.Location, p = placed.Location, u = unplaced.Location;

            foreach (Button b in new[] { f.right, f.down })
            {
                // Each arrow button gets a full press and release through its protected handlers.
                TestDb.Call(b, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                TestDb.Call(b, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            }
            Assert.Equal(new Point(c.X + 20, c.Y + 20), f.CircExt1.Location);
            Assert.Equal(new Point(p.X + 20, p.Y + 20), placed.Location);
            // Right and then down move the circles and placed boards 20 pixels each way; the
            // unplaced board keeps its place.
            Assert.Equal(u, unplaced.Location);
            f.Close();
        }

        [Fact]
        public void F1_opens_the_map_help()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            TestDb.Key(f, Keys.F1);
            HelpWindow h = f.OwnedForms.OfType<HelpWindow>().Single();
            // h.Controls[0] is the window's read-only text box.
            Assert.Contains("Клавишами Esc или Del", h.Controls[0].Text);
            f.Close();
        }

        [Fact]
        public void Variant_panel_shows_both_variants_with_their_boards_and_tells_the_main_one()
        {
            TestDb.OpenSample();
            // Built but not shown, this map has no variant panel yet; the test passes as long as
            // Down and a wheel turn throw nothing.
            DrawingShapes loading = new DrawingShapes(0, 0, 0); // панели вариантов еще нет
            TestDb.Key(loading, Keys.Down);
            TestDb.Call(loading, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
            loading.Dispose();

            DrawingShapes f = OpenMap(0, 0);
            Assert.Contains(f.vp, f.Controls.Cast<Control>());
            Assert.Equal(f.verswidth, f.vp.Width);
            List<vers_circ> circles = f.vp.Controls.OfType<vers_circ>().OrderBy(c => c.vers).ToList();
            Assert.Equal(new[] { 0, 1 }, circles.Select(c => c.vers));
            // Rect_vers boards belong to a circle through thisparent: three for variant 0 and two
            // for variant 1.
            Assert.Equal(3, f.vp.Controls.OfType<Rect_vers>().Count(r => r.thisparent == circles[0]));
            Assert.Equal(2, f.vp.Controls.OfType<Rect_vers>().Count(r => r.thisparent == circles[1]));
            Assert.True(circles[1].Top >= circles[0].Bottom);
            // Variant 0 is coloured as the shown or main one, while variant 1 stays white.
            Assert.NotEqual(Color.White, circles[0].selectcolor);
            Assert.Equal(Color.White, circles[1].selectcolor);
            f.Close();
        }

        [Fact]
        public void Double_click_on_a_variant_makes_it_main_and_the_map_shows_its_boards()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            vers_circ second = f.vp.Controls.OfType<vers_circ>().Single(c => c.vers == 1);
            TestDb.Call(second, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 10, 0));
            // The panel is rebuilt after the change, so messages are pumped until blinking stops
            // again.
            TestDb.PumpUntil(() => !f.blink.Enabled);

            Assert.Equal(1L, TestDb.Scalar("select vers from circ where d_main = 300"));
            Assert.Equal("2", f.label7.Text);
            Assert.Equal(2, Rects(f).Count(r => r.l_real > 0));
            // Both placed boards of variant 1 are of size 3.
            Assert.All(Rects(f).Where(r => r.l_real > 0), r => Assert.Equal(3, r.nn_mov));
            Assert.NotEqual(Color.White, f.vp.Controls.OfType<vers_circ>().Single(c => c.vers == 1).selectcolor);
            f.Close();
        }

        [Fact]
        public void Ctrl_circles_write_the_mm_box_Alt_circles_never_do_and_the_Alt_outer_circle_follows_panel1()
        {
            TestDb.OpenSample();
            DrawingShapes f = OpenMap(0, 0);
            f.checked_zabolon.Checked = true;
            f.mm_zabolon.Value = 200;
            int s = (int)f.scale;

            CircZabolon alt = new CircZabolon_Alt(f, f.log_d);
            alt.lbl_MouseDown(alt, new MouseEventArgs(MouseButtons.Left, 1, alt.Width - 2, alt.Width / 2, 0));
            alt.lbl_MouseMove(alt, new MouseEventArgs(MouseButtons.Left, 0, alt.Width / 2 + 220 * s, alt.Width / 2, 0));
            // The Alt circle reports a diameter of 440, twice the 220 radius it was dragged to,
            // yet mm_zabolon stays at 200.
            Assert.Equal(440, alt.DiameterMm);
            Assert.Equal(200, f.mm_zabolon.Value);

            // CircExt_Alt reads Program.SizesWindow.panel1, so a sizes window is set first.
            Program.SizesWindow = new SizesWindow();
            CircExt_Alt ext = new CircExt_Alt(f, f.log_d);
            // Its client width is diameter_ext plus 2, and the map's cent_top and cent_left end up
            // 30 pixels above panel1's top and 90 pixels right of its right edge.
            Assert.Equal(f.diameter_ext + 2, ext.ClientSize.Width);
            Assert.Equal(Program.SizesWindow.panel1.Top - 30, f.cent_top);
            Assert.Equal(Program.SizesWindow.panel1.Right + 90, f.cent_left);
            f.Close();
        }
    }
}
