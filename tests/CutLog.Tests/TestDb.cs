/*
 * Gives every test a fresh temporary SQLite file, opened through CutLogDatabase.Open, whose static
 * connection and tasks table all helpers here use. OpenSample fills it with one known task, its
 * layouts and a store of logs. The reflection helpers reach private fields and methods of forms,
 * while PumpUntil, Answer, Key and Ctrl drive the message loop and modal boxes the way user input
 * would. Because this state is static, tests run one at a time.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CutLog;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CutLog.Tests
{
    /// <summary>Новая временная база через CutLogDatabase.Open и помощники для тестов</summary>
    public static class TestDb
    {
        public static string NewFile()
        {
            // The previous file's connection is closed first; the GUID makes each name unique, and
            // the file itself is left for Open to create.
            if (CutLogDatabase.connection != null) CutLogDatabase.connection.Close();
            return Path.Combine(Path.GetTempPath(), "cutlog-test-" + Guid.NewGuid().ToString("N") + ".db");
        }

        public static void Exec(string sql, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, CutLogDatabase.connection);
            // Values bind in order to the ? placeholders, so their number must match the
            // placeholders in the SQL.
            foreach (object v in values) cmd.Parameters.Add(new SQLiteParameter { Value = v });
            cmd.ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, CutLogDatabase.connection);
            foreach (object v in values) cmd.Parameters.Add(new SQLiteParameter { Value = v });
            // Returns the first column of the first row; SQLite integers come back as long.
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// Задача 1 (длина 6000): диаметры 280, 290, 300 (основной вариант 0); у 300 два варианта,
        /// у 290 тоже; склад 1 с бревнами 280:10, 290:5, 300:12.
        /// </summary>
        public static void OpenSample(bool checkedZabolon = false)
        {
            CutLogDatabase.Open(NewFile());
            // percent_zabolon is 80, only used when checkedZabolon is true; nn_stores 1 links the
            // task to the store inserted below.
            Exec("insert into tasks (nn, comment, l, dh, dw, dl, checked_zabolon, percent_zabolon, checked_nuclear, percent_nuclear, nn_stores) values (?, ?, ?, 0, 0, 0, ?, ?, 0, 10, ?)", 1, "task", 6000, checkedZabolon, 80, 1);
            // Columns are nn, d_main, d_ext and v, the volume of one log of that diameter.
            object[][] circ = { new object[] { 1, 280, 300, 0.3695 }, new object[] { 2, 290, 310, 0.3963 }, new object[] { 3, 300, 320, 0.4241 } };
            foreach (object[] c in circ)
                Exec("insert into circ (nn, nn_task, d_main, d_ext, l, v, vers) values (?, 1, ?, ?, 6000, ?, 0)", c);
            // Columns are nn, h, w, qty and v, where v = qty × h × w × l in m³, e.g. 40 × 0.05 ×
            // 0.15 × 6 = 1.8.
            object[][] mov = { new object[] { 1, 50, 150, 40, 1.8 }, new object[] { 2, 25, 100, 20, 0.3 }, new object[] { 3, 50, 100, 30, 0.9 } };
            foreach (object[] m in mov)
                Exec("insert into mov (nn, nn_task, h, w, l, stoim, qty, v) values (?, 1, ?, ?, 6000, 1, ?, ?)", m);
            // nn, nn_mov, d_main (удвоенный), vers, topx, leftx
            object[][] moving = {
                new object[] { 1, 1, 600, 0, 105, -150 }, new object[] { 2, 1, 600, 0, -5, -150 }, new object[] { 3, 2, 600, 0, 160, -100 },
                new object[] { 4, 3, 600, 1, 50, -205 }, new object[] { 5, 3, 600, 1, 50, 5 },
                new object[] { 6, 1, 580, 0, 50, -150 }, new object[] { 7, 3, 580, 1, 50, -100 },
                new object[] { 8, 1, 560, 0, 50, -150 } };
            // D300 (600) has two mov 1 boards and one mov 2 board in vers 0, and two mov 3 boards
            // in vers 1; D290 and D280 each have one mov 1 board in vers 0.
            foreach (object[] m in moving)
                Exec("insert into moving (nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn) values (?, 1, ?, ?, ?, ?, ?, 0)", m);
            Exec("insert into stores (nn, describe, l, allshow) values (1, ?, 6000, 0)", "store 1");
            object[][] logs = { new object[] { 1, 280, 10 }, new object[] { 2, 290, 5 }, new object[] { 3, 300, 12 } };
            foreach (object[] s in logs)
                Exec("insert into storesmov (nn, nn_stores, l, d_main, qty) values (?, 1, 6000, ?, ?)", s);
            // The inserts went straight to the database, so the tasks table filled by Open is
            // reloaded to show task 1.
            CutLogDatabase.tasks.Clear();
            CutLogDatabase.adapt_tasks.Fill(CutLogDatabase.tasks);
        }

        /// <summary>Вызов закрытого метода формы, как его вызывает сама форма</summary>
        public static object Call(object target, string method, params object[] args)
        {
            // An overloaded name throws AmbiguousMatchException and a missing one a
            // NullReferenceException; inherited private methods are not found.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            // The cast must match the field's type exactly, e.g. bool for notprinttext.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Обработка очереди сообщений, пока не выполнится условие (не дольше 10 с)</summary>
        public static void PumpUntil(Func<bool> done)
        {
            // A timeout does not throw; the final DoEvents runs messages queued by the last step,
            // and callers' asserts report the failure.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        /// <summary>Ответ на окно сообщения с этим заголовком, как только оно покажется</summary>
        public static void Answer(string caption, DialogResult result)
        {
            // Must be called before the action that shows the box, since that action blocks;
            // setting DialogResult closes the box with that answer.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == caption && f.Visible);
                if (box == null) return;
                t.Stop();
                box.DialogResult = result;
            };
            t.Start();
        }

        /// <summary>Нажатие клавиши на форме: ProcessCmdKey, затем KeyUp, как при вводе пользователем</summary>
        public static void Key(Form form, Keys keys)
        {
            // The message only carries the form's handle; the key itself is the second argument to
            // ProcessCmdKey, and OnKeyUp follows whatever it returns.
            Message msg = Message.Create(form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
            object[] args = { msg, keys };
            form.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
            Call(form, "OnKeyUp", new KeyEventArgs(keys));
        }

        /// <summary>Ctrl + клавиша: сначала сам Ctrl, как приходит от клавиатуры</summary>
        public static void Ctrl(Form form, Keys key)
        {
            Message msg = Message.Create(form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
            MethodInfo cmd = form.GetType().GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            // Ctrl goes down alone first, then the key with the Control modifier, and they are
            // released in reverse order.
            cmd.Invoke(form, new object[] { msg, Keys.ControlKey | Keys.Control });
            cmd.Invoke(form, new object[] { msg, key | Keys.Control });
            Call(form, "OnKeyUp", new KeyEventArgs(key | Keys.Control));
            Call(form, "OnKeyUp", new KeyEventArgs(Keys.ControlKey));
        }
    }
}
