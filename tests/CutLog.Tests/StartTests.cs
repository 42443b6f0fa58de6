/*
 * Checks start-up. A new database file must get seven tables and a single parameters1 row, and
 * reopening an existing file must keep its rows. The sizes window lists the tasks, and the help
 * form shows Readme.rtf read-only.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Form_sizes;
using Xunit;

namespace CutLog.Tests
{
    public class StartTests
    {
        [Fact]
        public void A_new_file_gets_the_schema_and_parameters_row_and_the_main_window_lists_its_tasks()
        {
            string file = TestDb.NewFile();
            CutLogDatabase.Open(file);
            Assert.Equal(7L, TestDb.Scalar("select count(*) from sqlite_master where type = 'table'"));
            Assert.Equal(1L, TestDb.Scalar("select count(*) from parameters1"));
            Assert.Equal(2.5, TestDb.Scalar("select w_cutt from parameters1"));
            // The tasks table is expected to be filled by Open, so it is empty for the new file
            // and, after the insert and reopen, holds the oak task.
            Assert.Empty(CutLogDatabase.tasks.Rows.Cast<object>());

            TestDb.Exec("insert into tasks (nn, comment, l) values (?, ?, ?)", 5, "oak", 4000);
            // The connection is closed first so that Open reopens the same file instead of finding
            // it in use.
            CutLogDatabase.connection.Close();
            CutLogDatabase.Open(file); // существующий файл не пересоздается
            Assert.Equal(1L, TestDb.Scalar("select count(*) from parameters1"));
            Assert.Equal("oak", CutLogDatabase.tasks.Rows[0]["comment"]);

            SizesWindow w = new SizesWindow();
            w.Show();
            // One grid row for the one task in the file.
            Assert.Equal(1, w.grid.Rows.Count);
            Assert.Equal(4, w.panel1.Controls.OfType<Button>().Count());
            w.Close();
        }

        [Fact]
        public void Help_form_shows_Readme_rtf_from_the_working_directory()
        {
            // File.Exists below uses a relative name, so the working directory is set to the test
            // output folder where Readme.rtf is expected.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Assert.True(File.Exists("Readme.rtf"));
            Help h = new Help();
            Assert.Contains("CutLog", h.Controls.OfType<RichTextBox>().Single().Text);
            Assert.True(h.Controls.OfType<RichTextBox>().Single().ReadOnly);
        }
    }
}
