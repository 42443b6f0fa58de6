using System;
using System.Windows.Forms;

namespace CutLog
{
    public static class Program
    {
        /// <summary>Главное окно (окно размеров); его panel1 задает место кругов CircExt_Alt</summary>
        public static Form_sizes.SizesWindow SizesWindow;

        /// <summary>Аргумент - файл базы, по умолчанию CutLog.db</summary>
        [STAThread]
        static void Main(string[] args)
        {
            CutLogDatabase.Open(args.Length > 0 ? args[0] : "CutLog.db");
            Application.EnableVisualStyles();
            SizesWindow = new Form_sizes.SizesWindow();
            Application.Run(SizesWindow);
        }
    }
}
