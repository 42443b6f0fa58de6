using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace CutLog
{
    /// <summary>
    /// Панель сохраненных вариантов диаметра у правого края карты раскроя: по кругу vers_circ на
    /// вариант. Строится в отдельном потоке (paintverspanel_process), добавляется в paintpanel.
    /// </summary>
    public class vers_panel : Panel
    {
        public DrawingShapes thisform;
        public log_describe log_d;
        public DataTable mvvers = new DataTable();
        int clickOffsetY;
        bool isDragging = false;

        public vers_panel(DrawingShapes form, log_describe log_d_, int nn_task, int verswrited)
        {
            thisform = form;
            // своя копия: paintpanel отбросит панель, если форма уже перешла на другой диаметр
            log_d = new log_describe { d_main = log_d_.d_main, d_ext = log_d_.d_ext, d_zabolon = log_d_.d_zabolon, d_nuclear = log_d_.d_nuclear, llog = log_d_.llog, v = log_d_.v, vers = log_d_.vers };
            Width = thisform.verswidth;
            Height = 0;
            Left = thisform.ClientSize.Width - Width;
            Top = 0;
            BackColor = Color.WhiteSmoke;

            SQLiteDataAdapter ad = new SQLiteDataAdapter("select distinct vers from moving where nn_task = ? and d_main = ? order by vers", CutLogDatabase.connection);
            ad.SelectCommand.Parameters.Add("nn_task", DbType.Int32).Value = nn_task;
            ad.SelectCommand.Parameters.Add("d_main", DbType.Int32).Value = log_d.d_main;
            ad.Fill(mvvers);

            DataTable mvn = new DataTable();
            SQLiteDataAdapter admvn = new SQLiteDataAdapter();
            foreach (DataRow dr in mvvers.Rows)
            {
                vers_circ vc = new vers_circ(this, Convert.ToInt32(dr["vers"].ToString()), log_d, nn_task, mvn, admvn);
                // показанный вариант и основной различаются цветом
                if (vc.vers == log_d.vers) vc.selectcolor = Color.LightGreen;
                if (vc.vers == verswrited) vc.selectcolor = Color.LightPink;
                vc.MouseDoubleClick += new MouseEventHandler(vc.changevariant);
                Controls.Add(vc);
                // следующий круг встанет под этим
                Height = vc.Bottom;
            }

            MouseDown += new MouseEventHandler(lbl_MouseDown);
            MouseMove += new MouseEventHandler(lbl_MouseMove);
            MouseUp += new MouseEventHandler(lbl_MouseUp);
        }

        // перетаскивание панели вверх-вниз мышкой (за панель, круги и доски на них)
        public void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            clickOffsetY = e.Y;
            isDragging = true;
        }

        public void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging) return;
            int t = Top + e.Y - clickOffsetY;
            // границы как в move2: низ не выше 30 пикселей от низа окна, верх не ниже 0
            if (t + Height < thisform.ClientSize.Height - 30) t = thisform.ClientSize.Height - 30 - Height;
            if (t > 0) t = 0;
            Top = t;
        }

        public void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }
    }
}
