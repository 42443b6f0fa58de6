/*
 * Keeps one process-wide SQLite connection, with its adapters, commands and tables in static
 * fields, and supplies geometry for placing rectangular pieces in a round cross-section described
 * by log_describe. Open must run first: it creates the connection, the adapters and the moving
 * commands, and fills tasks. The binding methods then attach parameterised insert, update and
 * delete commands to the circ, mov and moving adapters, so an adapter Update can write row changes
 * back. The geometry methods take positions measured from the centre and turn them into allowed
 * lengths: full llog inside the d_zabolon circle, falling linearly to zero at d_ext.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;

namespace CutLog
{
    public class CutLogDatabase
    {
        public static string FilePath;
        public static string DatabaseFile;
        /// <summary>
        /// A scratch reference reused by every binding method to set up the parameter it just
        /// added; afterwards it points at that method's last parameter.
        /// </summary>
        public static SQLiteParameter param;
        /// <summary>
        /// Opened by Open and shared by every adapter and command created here; nothing in this
        /// class closes it.
        /// </summary>
        public static SQLiteConnection connection;
        //------------------------------------
        public static SQLiteDataAdapter adapt_tasks;
        public static SQLiteDataAdapter adapt_circ;
        public static SQLiteDataAdapter adapt_mov;
        public static SQLiteDataAdapter adapt_moving;
        public static SQLiteDataAdapter adapt_parameters1;
        public static SQLiteDataAdapter adapt_cubat;
        public static SQLiteDataAdapter adapt_diameters;
        public static SQLiteDataAdapter adapt_lng;

        public static SQLiteCommand comm_tasks_select_top1;
        public static SQLiteCommand comm_mov_select_top1;
        public static SQLiteCommand comm_moving_select_top1;
        public static SQLiteCommand comm_moving_insert;
        public static SQLiteCommand comm_moving_delete;
        public static SQLiteCommand comm_moving_update;
        public static SQLiteCommand comm_mov_delete;
        public static SQLiteCommand comm_tasks_select;
        public static SQLiteCommand comm_lng_select;
        public static SQLiteCommand comm_diameters_select;
        public static SQLiteCommand comm_cubat_select;
        public static SQLiteCommand comm_circ_select_top1;
        public static SQLiteCommand comm_parameters1_select;
        //------------------------------------
        public static DataTable tasks;
        public static DataTable parameters1;
        public static DataTable cubat;
        public static DataTable diameters;
        public static DataTable lng;

        public static int depth;

        /// <summary>
        /// Открывает базу: новый файл получает таблицы из schema.sql (лежит рядом с программой),
        /// затем готовятся адаптеры и команды, которые используют формы, и читаются задачи.
        /// </summary>
        public static void Open(string file)
        {
            // The existence check must come before connection.Open, because opening creates a
            // missing database file; checked afterwards, the file would always exist and the
            // schema would never be applied.
            bool isnew = !File.Exists(file);
            connection = new SQLiteConnection("Data Source=" + file);
            connection.Open();
            if (isnew)
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")), connection).ExecuteNonQuery();

            adapt_tasks = new SQLiteDataAdapter("select * from tasks", connection);
            adapt_parameters1 = new SQLiteDataAdapter("select * from parameters1", connection);
            // select для этих трех задают сами вызывающие
            adapt_circ = new SQLiteDataAdapter();
            adapt_mov = new SQLiteDataAdapter();
            adapt_moving = new SQLiteDataAdapter();

            comm_moving_select_top1 = new SQLiteCommand("select * from moving order by nn desc limit 1", connection);
            // '?' идут в порядке добавления параметров в insertCommand_moving, updateCommand_moving и deleteCommand_moving
            comm_moving_insert = new SQLiteCommand("insert into moving (nn, nn_task, nn_mov, d_main, topx, leftx, turn, vers) values (?, ?, ?, ?, ?, ?, ?, ?)", connection);
            comm_moving_update = new SQLiteCommand("update moving set leftx = ?, topx = ?, turn = ?, vers = ? where nn = ?", connection);
            comm_moving_delete = new SQLiteCommand("delete from moving where nn = ?", connection);

            tasks = new DataTable();
            parameters1 = new DataTable();
            // Fill runs after any schema has been applied, so a new file gives an empty tasks
            // table. parameters1 is created empty and is not filled here.
            adapt_tasks.Fill(tasks);
        }

        /// <summary>
        /// Length allowed at radius sqrt(top² + left²). It falls linearly from llog at the sapwood
        /// boundary to 0 at d_ext / 2. Example: llog 6000, d_ext 400, d_zabolon 200,
        /// radius 150 gives h 100, w 50, result 3000.
        /// </summary>
        public static int GetLengthShort(log_describe log_d, double top, double left)
        {
            double h, w;
            // h is the width of the ring between the d_zabolon and d_ext circles, and w is how far
            // the point lies beyond the d_zabolon circle.
            h = (log_d.d_ext - log_d.d_zabolon) / 2d;
            w = Math.Sqrt(Math.Pow(top, 2) + Math.Pow(left, 2)) - log_d.d_zabolon / 2;
            // Points on or inside the sapwood boundary get the full llog.
            if (w <= 0)
                return log_d.llog;
            else
            {
                // z is not clamped, so past d_ext / 2 the result goes negative: with the summary's
                // numbers, a radius of 250 gives w 150, z -50 and -3000.
                double z = h - w;
                int lm = (int)Math.Round((log_d.llog * z) / h, 0);
                return lm;
            }
        }
        /// <summary>
        /// Inverts GetLengthShort: the radius at which length l is still allowed is r = d_zabolon/2
        /// + a(1 - l/llog), and the result is the half chord sqrt(r² - topleft²) at offset topleft.
        /// Example: d_ext 400, d_zabolon 200, llog 6000, l 3000 gives r 150; topleft 90 then gives
        /// 120.
        /// </summary>
        public static int GetHWMax(log_describe log_d, double topleft, double l)
        {
            double a = (log_d.d_ext - log_d.d_zabolon) / 2d;
            double h = log_d.llog;
            double b = log_d.d_zabolon / 2d;
            // Math.Sqrt yields NaN when topleft exceeds r, and an l above llog pulls r inside the
            // d_zabolon circle.
            double hwmax = Math.Round(Math.Sqrt(Math.Pow(b + a - (l * a) / h, 2) - Math.Pow(topleft, 2)),0);
            return (int)hwmax;
        }
        /// <summary>
        /// Returns the length a w-by-h piece with a corner at (left, top) may have. The result is 0
        /// when the piece reaches into the d_nuclear circle or its farthest corner is at or beyond
        /// d_ext; otherwise it is l, or l cut back in the zone between d_zabolon and d_ext.
        /// </summary>
        public static int GetLengthReal(ref bool inside, log_describe log_d, double top, double left, int h, int w, int l, bool turn)
        {
            // inside is reset first so every early return of 0 leaves it false; it turns true only
            // for pieces within d_ext.
            inside = false;
            double hypo1, hypo2, hypo3, hypo4, d1, d2;
            // With turn set, the width and height swap. In both cases h is negated, so the piece
            // extends downward from top and (left+w, top+h) is the corner opposite (left, top).
            if (turn)
            {
                int mm = w;
                w = h;
                h = -mm;
            }
            else
                h = -h;
            // Each hypo is twice one corner's distance from the centre, which is the diameter of
            // the circle through that corner, so it compares directly with the d_ fields.
            hypo1 = 2 * Math.Sqrt(Math.Pow(top, 2) + Math.Pow(left, 2));
            hypo2 = 2 * Math.Sqrt(Math.Pow(top+h, 2) + Math.Pow(left+w, 2));
            hypo3 = 2 * Math.Sqrt(Math.Pow(top + h, 2) + Math.Pow(left, 2));
            hypo4 = 2 * Math.Sqrt(Math.Pow(top, 2) + Math.Pow(left+w, 2));
            d1 = Math.Min(hypo1, hypo2);
            d1 = Math.Min(d1, hypo3);
            d1 = Math.Min(d1, hypo4);
            // The inner test forgives a shortfall of about one unit: with d_nuclear 100, d1 99.0
            // gives 99 + 1 = 100, not below 100, and passes, while 98.9 gives 99 + 1 = 99 and
            // returns 0.
            if (d1 < log_d.d_nuclear)
                if ((int)d1 + 1 < log_d.d_nuclear)
                    return 0;
            // When the piece straddles an axis, its nearest point lies on an edge rather than at a
            // corner, so corner distances alone would miss the d_nuclear circle. The block is
            // skipped when d_nuclear is 0 or less.
            if (log_d.d_nuclear > 0)
            {
                bool cross_vertical = false;
                // The signs differ when the piece spans x = 0; a sign of 0 also counts as
                // different, so an edge lying on the axis qualifies. The top and bottom edges are
                // then nearest at x = 0, at distances |top| and |top+h|, since Math.Sign(v) * v is
                // |v|.
                if (Math.Sign(left) != Math.Sign(left+w))
                {
                    cross_vertical = true;
                    if (Math.Sign(top) * top * 2 < log_d.d_nuclear) 
                        return 0;
                    if (Math.Sign(top+h) * (top+h) * 2 < log_d.d_nuclear)
                        return 0;
                }
                bool cross_horizontal = false;
                // The same test mirrored for y = 0, using |left| and |left+w|.
                if (Math.Sign(top) != Math.Sign(top+h))
                {
                    cross_horizontal = true;
                    if (Math.Sign(left) * left * 2 < log_d.d_nuclear)
                        return 0;
                    if (Math.Sign(left+w) * (left+w) * 2 < log_d.d_nuclear)
                        return 0;
                }
                // Spanning both axes means the piece covers the centre itself.
                if (cross_vertical && cross_horizontal)
                    return 0;
            }
            d2 = Math.Max(hypo1, hypo2);
            d2 = Math.Max(d2, hypo3);
            d2 = Math.Max(d2, hypo4);
            // The farthest corner (as a diameter) decides the zone: between d_zabolon and
            // d_ext the length is cut back, at or inside d_zabolon the full length fits, and
            // at or beyond d_ext the piece is rejected with 0.
            if (d2 < log_d.d_ext & d2 > log_d.d_zabolon)
            {
                inside = true;
                // Sapwood span split at d2 in the ratio (d_ext - d2) : (d2 - d_zabolon).
                // Example: llog 6000, d_ext 400, d_zabolon 200, d2 300 gives n = 6000 / 2 =
                // 3000, so llog - n = 3000.
                int n = (int)Math.Round(log_d.llog / (1 + (log_d.d_ext - d2) / (d2 - log_d.d_zabolon)));
                // n is the part of llog lost at d2, so llog - n equals GetLengthShort at radius d2
                // / 2. l is cut to llog - n only when n exceeds 1.5% of l: with llog 6000, l 6000
                // and n 80, 5920 < 6000 but 80 / 6000 ≈ 0.013, so 6000 is returned.
                if ((log_d.llog - n) >= l)
                    return l;
                else
                    if ((double)n / (double)(l) > 0.015)
                        return log_d.llog - n;
                    else
                        return l;
            }
            else  
                if (d2 <= log_d.d_zabolon)
                    {
                        inside = true;
                        // At or inside the d_zabolon circle nothing is cut back; the only limit is
                        // the cap at llog.
                        return Math.Min(log_d.llog, l);
                    }
                else
                    return 0;
        }
        /// <summary>
        /// The four edited columns come from each row's Current version, and the key nn from its
        /// Original version, so a row is still matched by the nn it was loaded with even after nn
        /// is edited. Open must have run, since it creates adapt_moving and comm_moving_update.
        /// </summary>
        public static void updateCommand_moving() 
        {
            adapt_moving.UpdateCommand = comm_moving_update;
            param = adapt_moving.UpdateCommand.Parameters.Add("@leftx", DbType.Int32);
            param.SourceColumn = "leftx"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.UpdateCommand.Parameters.Add("@topx", DbType.Int32);
            param.SourceColumn = "topx"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.UpdateCommand.Parameters.Add("@turn", DbType.Int32);
            param.SourceColumn = "turn"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.UpdateCommand.Parameters.Add("@vers", DbType.Int32);
            param.SourceColumn = "vers"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.UpdateCommand.Parameters.Add("@nn", DbType.Int32);
            param.SourceColumn = "nn"; param.SourceVersion = DataRowVersion.Original;
        }
        /// <summary>
        /// All eight values, nn included, are taken from the row's Current version, so nn is
        /// written from the row rather than left to the database.
        /// </summary>
        public static void insertCommand_moving()
        {
            adapt_moving.InsertCommand = comm_moving_insert;
            param = adapt_moving.InsertCommand.Parameters.Add("@nn", DbType.Int32);
            param.SourceColumn = "nn"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.InsertCommand.Parameters.Add("@nn_task", DbType.Int32);
            param.SourceVersion = DataRowVersion.Current; param.SourceColumn = "nn_task";
            param = adapt_moving.InsertCommand.Parameters.Add("@nn_mov", DbType.Int32);
            param.SourceColumn = "nn_mov"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.InsertCommand.Parameters.Add("@d_main", DbType.Int32);
            param.SourceColumn = "d_main"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.InsertCommand.Parameters.Add("@topx", DbType.Int32);
            param.SourceColumn = "topx"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.InsertCommand.Parameters.Add("@leftx", DbType.Int32);
            param.SourceVersion = DataRowVersion.Current; param.SourceColumn = "leftx";
            param = adapt_moving.InsertCommand.Parameters.Add("@turn", DbType.Boolean);
            param.SourceColumn = "turn"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_moving.InsertCommand.Parameters.Add("@vers", DbType.Int32);
            param.SourceColumn = "vers"; param.SourceVersion = DataRowVersion.Current;
        }
        /// <summary>
        /// Binds each row's nn to the single placeholder; Open must have created adapt_moving and
        /// comm_moving_delete.
        /// </summary>
        public static void deleteCommand_moving()
        {
            adapt_moving.DeleteCommand = comm_moving_delete;
            param = adapt_moving.DeleteCommand.Parameters.Add("@nn", DbType.Int32);
            param.SourceColumn = "nn"; param.SourceVersion = DataRowVersion.Current;
        }
        /// <summary>
        /// Uses the same single-nn binding as deleteCommand_moving, applied to adapt_mov.
        /// </summary>
        public static void deleteCommand_mov()
        {
            adapt_mov.DeleteCommand = comm_mov_delete;
            param = adapt_mov.DeleteCommand.Parameters.Add("@nn", DbType.Int32);
            param.SourceColumn = "nn"; param.SourceVersion = DataRowVersion.Current;
        }
        /// <summary>
        /// Unlike the moving methods, this builds a fresh command on every call, so a repeated call
        /// replaces UpdateCommand instead of adding parameters to an existing one. nn again comes
        /// from the Original version.
        /// </summary>
        public static void updateCommand_circ() 
        {
            adapt_circ.UpdateCommand = new SQLiteCommand("Update circ Set checked_zabolon = ?, mm_zabolon = ?, checked_nuclear = ?, mm_nuclear = ?, vers = ?  WHERE nn = ?", connection);
            param = adapt_circ.UpdateCommand.Parameters.Add("@checked_zabolon", DbType.Boolean);
            param.SourceColumn = "checked_zabolon"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_circ.UpdateCommand.Parameters.Add("@mm_zabolon", DbType.Int32);
            param.SourceColumn = "mm_zabolon"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_circ.UpdateCommand.Parameters.Add("@checked_nuclear", DbType.Boolean);
            param.SourceColumn = "checked_nuclear"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_circ.UpdateCommand.Parameters.Add("@mm_nuclear", DbType.Int32);
            param.SourceColumn = "mm_nuclear"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_circ.UpdateCommand.Parameters.Add("@vers", DbType.Int32);
            param.SourceColumn = "vers"; param.SourceVersion = DataRowVersion.Current;
            param = adapt_circ.UpdateCommand.Parameters.Add("@nn", DbType.Int32);
            param.SourceColumn = "nn"; param.SourceVersion = DataRowVersion.Original;
        }

    }
}
