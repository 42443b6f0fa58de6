/*
 * Shows and edits the sawing layout of one log diameter within a task. The form reads task limits,
 * cutting parameters, per-diameter circ rows and board placements from CutLogDatabase tables.
 * DrawingShapes_Load runs on form load and again after each diameter switch or panel rescale. It
 * rebuilds the circle controls, places Rect_ boards through load_rects, and starts a thread that
 * builds the variants panel, then hands it back to the UI thread through Invoke. Key and mouse
 * handlers select, copy, delete, turn and move boards, editing both the controls and the moving
 * table. save_ writes moving and circ together in one transaction.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using CutLog.Properties;

namespace CutLog
{
	public class DrawingShapes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the thread started by the last DrawingShapes_Load. The next load aborts it before
		/// starting another.
		/// </summary>
		public Thread thr_process; // открывает отдельным процессом панельку вариантов в загрузке, чтобы не зависало окно с пилежом
		/// <summary>
		/// Delegate passed to Invoke so that paintpanel runs on the UI thread.
		/// </summary>
		public paintverspanel delegatepaintpanel;

		public Label ChangeVariantLabel; // кнопка Сделать варинат основным
		
		/// <summary>
		/// Last key used for moving rows. It is incremented before each new row, by load_rects for
		/// missing boards and by the C key copy.
		/// </summary>
		private int nn_moving;
		private int nn_task; 
		/// <summary>
		/// Per-task allowances read from the task row. GetOutPercent adds them to the board sizes
		/// for the credited yield.
		/// </summary>
		private int dh; // ограничения пиления по торцам и бокам
		private int dw;
		private int dl;

		/// <summary>
		/// Twice the w_cutt parameter, rounded like the other doubled lengths: 2.5 gives 5. The C
		/// key uses it as the copy offset, and Ctrl+arrows use it, times scale, as the step.
		/// </summary>
		public int w_cutt; // ширина пропила

		public log_describe log_d;
		/// <summary>
		/// Pixels per log_d unit, a whole number set by CircExt from the client height.
		/// </summary>
		public double scale;

        /// <summary>
        /// circ rows matching the current diameter and task. The code works only with the first
        /// row.
        /// </summary>
        public DataRow[] dr_circ;
		private int rowtask;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label label3;

		public CircExt CircExt1;
		public CircMain CircMain1;

		public CircZabolon CircZabolon1;
		public CircNuclear CircNuclear1;

		public NumericUpDown mm_nuclear;
		public CheckBox checked_nuclear;
		public CheckBox checked_zabolon;
		public NumericUpDown mm_zabolon;
		public Label label4;
		/// <summary>
		/// Shared layout written by the Circ_ controls: the common centre and each circle's pixel
		/// diameter.
		/// </summary>
		public int cent_left;
		public int cent_top;
		public int diameter_ext;
		public int diameter_main;
		public int diameter_zabolon;
		public int diameter_nuclear;

		/// <summary>
		/// circ holds one row per diameter of the task, mov the board types, and moving the placed
		/// boards for the current diameter and variant.
		/// </summary>
		public DataTable circ = new DataTable();
		public DataTable mov = new DataTable();
		public DataTable moving = new DataTable();

		/// <summary>
		/// diameter 0 opens the start diameter from the parameters. A nonzero diameter opens that
		/// diameter at variant vers. r is the task's row index in CutLogDatabase.tasks.
		/// </summary>
		public DrawingShapes(int diameter, int vers, int r)
		{
			blink.Interval = 400;
			blink.Tick += new EventHandler(t_Tick);
			delegatepaintpanel = new paintverspanel(paintpanel);
			this.diameter = diameter;
			// The filter is registered for the whole application and removed in Dispose.
			Application.AddMessageFilter(filter1 = new MessageFilter1(this));
			this.MouseWheel += new MouseEventHandler(MouseWheel1);

			log_d = new log_describe();
			rowtask = r;
			nn_task = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["nn"].ToString());
			dh = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["dh"].ToString());
			dw = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["dw"].ToString());
			dl = Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["dl"].ToString());

			CutLogDatabase.parameters1.Clear();
			CutLogDatabase.adapt_parameters1.Fill(CutLogDatabase.parameters1);
			// The parameters table is refilled here, so w_cutt reflects the current stored value.
			w_cutt = (int)Math.Round(2 * Convert.ToDecimal(CutLogDatabase.parameters1.Rows[0]["w_cutt"].ToString()));

			// Log lengths and diameters are kept doubled in log_d, while the labels later show
			// them halved.
			log_d.llog = 2 * Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["l"].ToString());
			// Only the nonzero-diameter case sets log_d.vers here. Otherwise DrawingShapes_Load
			// takes it from the circ row.
			if(diameter == 0)
				log_d.d_main = 2 * Convert.ToInt32(CutLogDatabase.parameters1.Rows[0]["d_start"].ToString());
			else
			{
				log_d.d_main = diameter;
				log_d.vers = vers;
			}

			// Rows are ordered by d_main, so moving one index forward or back in circ steps to the
			// next larger or smaller diameter.
			CutLogDatabase.adapt_circ.SelectCommand = new SQLiteCommand("select *  from circ where nn_task = " + nn_task + " order by d_main", CutLogDatabase.connection);
			CutLogDatabase.adapt_circ.Fill(circ);

			CutLogDatabase.adapt_moving.SelectCommand = CutLogDatabase.comm_moving_select_top1;
			CutLogDatabase.adapt_moving.Fill(moving);
			// The first row of the moving query seeds nn_moving, or 0 when it returns no rows.
			if(moving.Rows.Count > 0) nn_moving = Convert.ToInt32(moving.Rows[0]["nn"].ToString());
			else nn_moving = 0;

			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			InitializeComponent();

			// Matching the hover and press colours to the background keeps the flat image buttons
			// from changing colour.
			bscale.FlatAppearance.MouseOverBackColor = this.BackColor;
			bscale.FlatAppearance.MouseDownBackColor = this.BackColor;
			pup.FlatAppearance.MouseOverBackColor = this.BackColor;
			pup.FlatAppearance.MouseDownBackColor = this.BackColor;
			pdown.FlatAppearance.MouseOverBackColor = this.BackColor;
			pdown.FlatAppearance.MouseDownBackColor = this.BackColor;
			up.FlatAppearance.MouseOverBackColor = this.BackColor;
			up.FlatAppearance.MouseDownBackColor = this.BackColor;
			down.FlatAppearance.MouseOverBackColor = this.BackColor;
			down.FlatAppearance.MouseDownBackColor = this.BackColor;
			right.FlatAppearance.MouseOverBackColor = this.BackColor;
			right.FlatAppearance.MouseDownBackColor = this.BackColor;
			left.FlatAppearance.MouseOverBackColor = this.BackColor;
			left.FlatAppearance.MouseDownBackColor = this.BackColor;

			// Lays out the shift buttons as a cross: up at (24, 95), with left, down and right on
			// the row below.
			up.Location = new Point(24, 95);
			left.Location = new Point(up.Left - left.Width, up.Top + up.Height);
			down.Location = new Point(up.Left, up.Top + up.Height + left.Height);
			right.Location = new Point(up.Left + left.Width, up.Top + up.Height);

			// The variant-panel buttons start at x = form width. paintpanel moves them next to the
			// panel once it exists.
			pup.Location = new Point(this.Width, 440);
			pdown.Location = new Point(this.Width, pup.Top + pup.Height);
			bscale.Location = new Point(this.Width, pup.Top - 2 * bscale.Height);
			bscale.BackgroundImage = CutLog.Properties.Resources.lupa_plus;

			// The moving and circ commands are built here, before any Update or save_ uses the
			// adapters.
			CutLogDatabase.insertCommand_moving();
			CutLogDatabase.updateCommand_moving();
			CutLogDatabase.deleteCommand_moving();
			CutLogDatabase.updateCommand_circ();
		}
		
		/// <summary>
		/// Walks mov (ordered by nn) and moving (ordered by nn_mov, nn) together. Each moving row
		/// whose nn_mov equals the current mov row becomes a Rect_. The walk assumes the moving
		/// rows' nn_mov values follow the mov order, since j only advances on a match.
		/// </summary>
		public void load_rects()
		{
			moving.Clear();
			
			CutLogDatabase.adapt_moving.SelectCommand = new SQLiteCommand("SELECT nn, nn_task, nn_mov, d_main, vers, topx, leftx, turn FROM moving WHERE nn_task = "+this.nn_task+" and d_main = " + log_d.d_main + " and vers = " + log_d.vers + " order by nn_mov,nn", CutLogDatabase.connection);
			CutLogDatabase.adapt_moving.Fill(moving);

			int i = 0;
			int j = 0;
			while(i < mov.Rows.Count)
			{
				int nn_mov = Convert.ToInt32(mov.Rows[i]["nn"].ToString());
				bool ex = false;
				while(j < moving.Rows.Count && Convert.ToInt32(moving.Rows[j]["nn_mov"].ToString()) == nn_mov)
				{
					ex = true;
					// высота, ширина , длина - для рисования
					int h1 = Convert.ToInt32(mov.Rows[i]["h"].ToString());
					int w1 = Convert.ToInt32(mov.Rows[i]["w"].ToString());
					int l1 = Convert.ToInt32(mov.Rows[i]["l"].ToString());

					// вздутия по всем сторонам доски для реальной длины
					int hp = 0;
					int wp = 0;
					int lp = 0;

					int nn1 = Convert.ToInt32(moving.Rows[j]["nn"].ToString());
					double topx = Convert.ToDouble(moving.Rows[j]["topx"].ToString()); 
					double leftx = Convert.ToDouble(moving.Rows[j]["leftx"].ToString());
					bool turn = Convert.ToBoolean(moving.Rows[j]["turn"].ToString());
					double stoim = Convert.ToDouble(mov.Rows[i]["stoim"].ToString());
					
					Rect_ rect1 = new Rect_(leftx,topx,h1,w1,l1,hp,wp,lp,stoim,nn_mov,nn1,j,turn,this);
					this.Controls.Add(rect1);
					rect1.BringToFront();
					bool inside = false;
					// The real length is computed from the log description and the board's
					// position, and GetOutPercent and move1 use it.
					rect1.l_real = CutLogDatabase.GetLengthReal(ref inside, log_d, rect1.top, rect1.left, rect1.h, rect1.w, rect1.l, rect1.turn);
					
					j++;
				}
				// The shift buttons are brought forward after each board type so boards never
				// cover them.
				up.BringToFront();
				right.BringToFront();
				left.BringToFront();
				down.BringToFront();
				// A board type with no saved placement gets one new moving row and control at a
				// default position.
				if(!ex)
				{
					// для отрисовки новой доски
					DataRow dr_mov_new = moving.NewRow();
					dr_mov_new["nn"] = ++nn_moving;
					dr_mov_new["nn_task"] = nn_task;
					dr_mov_new["nn_mov"] = nn_mov;
					dr_mov_new["d_main"] = log_d.d_main;
					dr_mov_new["vers"] = log_d.vers;
					// Each new type is offset a little from the last: with i = 2, d_ext 500,
					// cent_left 308 and scale 2, topx = 240 and leftx = 158.
					double topx = log_d.d_ext/2 - i * 5; // координаты в ММ
					double leftx = cent_left/scale + i * 2;
					dr_mov_new["topx"] = topx;
					dr_mov_new["leftx"] = leftx;
					dr_mov_new["turn"] = false;
					moving.Rows.Add(dr_mov_new);

					int ind_list = moving.Rows.IndexOf(dr_mov_new);
					int h1 = Convert.ToInt32(mov.Rows[i]["h"].ToString());
					int w1 = Convert.ToInt32(mov.Rows[i]["w"].ToString());
					int l1 = Convert.ToInt32(mov.Rows[i]["l"].ToString());
					int hp = 0; // вздутия по всем сторонам доски для реальной длины
					int wp = 0;
					int lp = 0;
					double stoim = Convert.ToDouble(mov.Rows[i]["stoim"].ToString());
					
					Rect_ rect1 = new Rect_(leftx,topx,h1,w1,l1,hp,wp,lp,stoim,nn_mov,nn_moving,ind_list,false,this);
					this.Controls.Add(rect1);
					rect1.BringToFront();
					// An l_real of 0 keeps the new board out of the yield sums and out of the
					// move1 shift until its length is computed.
					rect1.l_real = 0;
				}
				i++;
			}
			double exzachet = 0;
			double exfact = 0;
			GetOutPercent(ref exzachet,ref exfact);
			label6.Text = "Зачетный процент выхода " + exzachet.ToString("F02");
			label9.Text = "Фактический процент выхода " + exfact.ToString("F02");
		}
		/// <summary>
		/// Switches the diameter shown. NextDiam and PrevDiam step through circ, saving first when
		/// sv is true. A nonzero diam jumps directly to the circ row with that d_main and never
		/// saves.
		/// </summary>
		public void save_rectangles(int mode,bool sv,int diam)
		{
			DataRow dr_prev = dr_circ[0]; // текущая строчка диаметра
			
			int ind_original = circ.Rows.IndexOf(dr_prev); // original индекс основной доски
			int ind_next_diam = ind_original; 
			
			if(diam == 0)
			{
				if(mode == (int)eventmode.NextDiam)
				{
					// Stepping past either end of circ returns before anything is saved or
					// removed.
					if( (ind_next_diam = ind_next_diam + 1) >= circ.Rows.Count ) return;
				}
				if(mode == (int)eventmode.PrevDiam)
				{
					if( (ind_next_diam = ind_next_diam - 1) < 0 ) return;
				}
				// If the save fails, the method returns before any control is removed, so the user
				// keeps the unsaved layout.
				if(sv && !save_(ind_original)) return; // сохраняем, при ошибке остаемся на этом диаметре
				remove_controls_old();
				// circ stores half the value, so it is doubled into log_d. The load then finds the
				// row again by halving.
				log_d.d_main = 2 * Convert.ToInt32(circ.Rows[ind_next_diam]["d_main"].ToString());
				// A non-null sender makes DrawingShapes_Load refresh d_ext, vers and v from the
				// new row.
				DrawingShapes_Load(1, null); // отрисовываем новый диаметр
			}
			else // перейти на диаметр который введен в ручную диаметр_ввод
			{
				// Only two-digit input goes on, multiplied by ten: 45 becomes 450. The other cases
				// return unchanged.
				if(diam < 100 && diam > 9) diam *= 10;
				else if(diam > 700) return;
				else return;
				
				// A diameter absent from circ leaves the current controls and layout untouched.
				foreach(DataRow dr in circ.Rows)
				{
					int dm = Convert.ToInt32(dr["d_main"].ToString());
					if( dm == diam )
					{
						remove_controls_old();
						log_d.d_main = 2 * Convert.ToInt32(circ.Rows[circ.Rows.IndexOf(dr)]["d_main"].ToString());
						DrawingShapes_Load(1, null); // отрисовываем новый диаметр
						break;
					}
				}
			}
		}

		/// <summary>
		/// Disposing a control also removes it from Controls, so the loop runs backwards to avoid
		/// skipping entries.
		/// </summary>
		public void remove_controls_old()
		{
			for (int i = this.Controls.Count-1; i >= 0 ;i--)
				if(this.Controls[i].GetType().Name.Substring(0,4) == "Circ" ) 
					this.Controls[i].Dispose();
				else if(this.Controls[i].GetType().Name.Substring(0,4) == "Rect" )
					this.Controls[i].Dispose();
				else if(this.Controls[i].GetType().Name.Substring(0,4) == "vers" )
					this.Controls[i].Dispose();
			SelectedRect = null; // выбранная доска удалена вместе с остальными
			Focus(); // под Mono клавиши не доходят до формы, если удален элемент с фокусом
		}
		
		/// <summary>
		/// Copies the zone limits and variant into the circ row, then writes boards and circ in one
		/// transaction; on failure both are rolled back, the error is shown and false is returned,
		/// so the caller keeps the form and its changes.
		/// </summary>
		private bool save_(int ind_original)
		{
			// The zone settings are copied into the row first, so they are written in the same
			// transaction as the boards.
			circ.Rows[ind_original]["checked_zabolon"] = checked_zabolon.Checked;
			circ.Rows[ind_original]["mm_zabolon"] = mm_zabolon.Value;
			circ.Rows[ind_original]["checked_nuclear"] = checked_nuclear.Checked;
			circ.Rows[ind_original]["mm_nuclear"] = mm_nuclear.Value;
			circ.Rows[ind_original]["vers"] = log_d.vers;
			
			// строки принимаются только после Commit: после отката они остаются измененными для повтора
			CutLogDatabase.adapt_moving.AcceptChangesDuringUpdate = false;
			CutLogDatabase.adapt_circ.AcceptChangesDuringUpdate = false;
			SQLiteTransaction transaction = null;
			try 
			{
				transaction = CutLogDatabase.connection.BeginTransaction();
				CutLogDatabase.adapt_moving.Update(moving); 
				CutLogDatabase.adapt_circ.Update(circ); 
				transaction.Commit();
				moving.AcceptChanges();
				circ.AcceptChanges();
			}
			catch(Exception ex)
			{
				if(transaction != null) transaction.Rollback();
				MessageBox.Show("Ошибка: " + ex.Message + ". Изменения откатились.", "Внимание !");
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sums board volumes over every Rect_ control whose l_real exceeds |dl|. Both yields are
		/// percentages of log_d.v.
		/// </summary>
		public void GetOutPercent(ref double exzachet,ref double exfact)
		{
			double vol = 0; //sm3	зачетный объем древисины
			double v2 = 0; //sm3	объем древисины фактический
			for (int i = this.Controls.Count-1; i >= 0 ;i--)
			{
				if(this.Controls[i].GetType().Name.Substring(0,5) == "Rect_") // перерисовываем доску только если она существует
				{
					Rect_ r = (Rect_)this.Controls[i];				
					if(r.l_real > Math.Abs(dl))
					{
						// выход зачетный
						vol += (double)(r.w+dw)*(double)(r.h+dh)*(r.l_real+dl)/8/1000000000;
						// выход фактический (ex при необходимости)
						v2 += (double)(r.w)*(double)(r.h)*(r.l_real)/8/1000000000;
					}
				}
			}
			exfact = v2*100/log_d.v; // фактический выход в процентах
			exzachet = vol*100/log_d.v; // приближенный выход зачетный
		}
		
		///////////////
		// возможность двигать сполна рисунок кроме окна с вариантами хотя оно тоже сдвигается, возможность изначально не была предусмотрена
		/////////
		private void MouseWheel1(object sender, MouseEventArgs e) 
		{
			// Scrolls the variants panel by the wheel delta. It moves up only while the panel's
			// bottom is below the form's bottom, and down only while its top is above 0.
			if(vp == null) return; // панель вариантов еще загружается
			if(e.Delta < 0 && vp.Bottom > this.Bottom)vp.Top += e.Delta; else if(e.Delta > 0 && vp.Top < 0)vp.Top += e.Delta;
		}
		////////////////////////////
		
		public System.Windows.Forms.Timer blink = new System.Windows.Forms.Timer();

		/// <summary>
		/// Toggles the loading label every 400 ms. paintpanel stops the timer once the panel is
		/// shown.
		/// </summary>
		private void t_Tick(object sender, EventArgs e)
		{label8.BringToFront();
			label8.Visible = !label8.Visible;
		}
		
        public int diameter = 0; // если диаметр диаметр = 0 то отображается последний обработанный комель если больше 0 то указанный
		public bool makemain = false; // при выходе если вариент основной то true

		public void DrawingShapes_Load(object sender, System.EventArgs e)
		{
			bscale.Visible = false;
			pdown.Visible = false;
			pup.Visible = false;
			blink.Start(); // мигает

			// Stops a panel thread left from a previous load before the controls are rebuilt.
			if(thr_process != null) thr_process.Abort(); // убиваем процесс если он был
			
			// circ holds half of log_d.d_main. verswrited stays -1 unless exactly one row matches.
			dr_circ = circ.Select("d_main = "+(log_d.d_main/2).ToString() +" and nn_task = "+ nn_task.ToString());
			verswrited = -1;
			if(dr_circ.Length == 1)
				verswrited = Convert.ToInt32(dr_circ[0]["vers"].ToString());
			
			// sender is null when called from bscale_Click, which only rebuilds controls at a new
			// panel width; in that case d_ext, vers and v keep their current values and
			// the missing-row check is skipped.
			if(sender != null)
			{
				// Without a matching circ row, a real load returns before any circle or board is
				// created.
				if(dr_circ.Length == 1) // если нашли значение	
				{
					log_d.d_ext = 2 * Convert.ToInt32(dr_circ[0]["d_ext"].ToString());
					if(diameter == 0)
						log_d.vers = Convert.ToInt32(dr_circ[0]["vers"].ToString());
					else
					{
						// When the form was opened on a variant other than the saved one, a link
						// is added that makes this variant the main one.
						if(log_d.vers != Convert.ToInt32(dr_circ[0]["vers"].ToString()))
						{
							ChangeVariantLabel = new Label();
							ChangeVariantLabel.MouseDown += new MouseEventHandler(changevariant);
							ChangeVariantLabel.Cursor = System.Windows.Forms.Cursors.Hand;
							ChangeVariantLabel.Text = "Сделать\nосновным"; 
							ChangeVariantLabel.ForeColor = Color.Blue;
							ChangeVariantLabel.BackColor = Color.White;
							ChangeVariantLabel.Left = label7.Left;
							ChangeVariantLabel.Top = label7.Top + 20;
							ChangeVariantLabel.Font = new System.Drawing.Font("Arial Narrow", 8);
							ChangeVariantLabel.AutoSize = true;
							this.Controls.Add(ChangeVariantLabel);				
						}
					}
					// Resetting diameter makes later reloads use the variant stored in circ.
					diameter = 0;
					// log_d.v is the divisor in GetOutPercent; when v cannot be parsed it becomes 0
					// and both yield percentages come out as infinity or NaN.
					if(!double.TryParse(dr_circ[0]["v"].ToString(), out log_d.v))log_d.v = 0;
				} 
				else return;
			}   

			// Only board types with positive sizes are loaded, ordered by nn as load_rects
			// expects.
			mov.Clear();
			CutLogDatabase.adapt_mov.SelectCommand = new SQLiteCommand("SELECT Nn, Nn_task, h, w, l, Stoim FROM mov  WHERE (nn_task = " + nn_task + " and h > 0 and w > 0 and l > 0) order by nn" , CutLogDatabase.connection);
			CutLogDatabase.adapt_mov.Fill(mov);

			label1.Text = "Основной диаметр " + Convert.ToString(log_d.d_main/2);
			label2.Text = "Диаметр комеля " + Convert.ToString(log_d.d_ext/2);
			label3.Text = "Длина " + Convert.ToString(log_d.llog/2);
			label7.Text = (log_d.vers + 1).ToString(); 

			// Spinner limits are half of d_main, matching the halved values they show.
			mm_zabolon.Maximum = log_d.d_main/2;
			mm_nuclear.Maximum = log_d.d_main/2;

			// On the first load the circle fields are still null, so the ValueChanged and
			// CheckedChanged handlers do nothing here.
			mm_zabolon.Value = Convert.ToInt32(dr_circ[0]["mm_zabolon"].ToString());
			mm_nuclear.Value = Convert.ToInt32(dr_circ[0]["mm_nuclear"].ToString());

			checked_zabolon.Checked = Convert.ToBoolean(dr_circ[0]["checked_zabolon"].ToString());
			checked_nuclear.Checked = Convert.ToBoolean(dr_circ[0]["checked_nuclear"].ToString());

			// CircExt is built first because its constructor sets scale, diameter_ext and the
			// centre, which the next lines and the other circles use.
			CircExt1 = new CircExt(this,log_d);
			CircExt1.DiameterMm = log_d.d_ext;
			diameter_main = (int)(log_d.d_main*scale);

			mm_zabolon.Enabled = checked_zabolon.Checked;
			// Zabolon diameter: twice the spinner value when checked, otherwise the task-wide
			// percentage of d_main made even, otherwise d_main. Percentage 75 with d_main 410
			// gives 307, then 306, and the spinner shows 153.
			if(checked_zabolon.Checked)
			{
				log_d.d_zabolon = (int)mm_zabolon.Value*2;
				diameter_zabolon = (int)(log_d.d_zabolon*scale);
			}
			else if(Convert.ToBoolean(CutLogDatabase.tasks.Rows[rowtask]["checked_zabolon"].ToString()))
			{
				log_d.d_zabolon = (int)((float)Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["percent_zabolon"].ToString())*log_d.d_main/100);
				if(log_d.d_zabolon%2 != 0)log_d.d_zabolon--;
				mm_zabolon.Value =  log_d.d_zabolon/2;
				diameter_zabolon = (int)(log_d.d_zabolon*scale);
			}
			else if(!checked_zabolon.Checked)
			{
				log_d.d_zabolon = log_d.d_main;
				diameter_zabolon = diameter_main;
			}

			mm_nuclear.Enabled = checked_zabolon.Checked;
			// Nuclear diameter follows the same three cases, except that the last case gives 0.
			if(checked_nuclear.Checked)
			{
				log_d.d_nuclear = (int)mm_nuclear.Value*2;
				diameter_nuclear = (int)(log_d.d_nuclear*scale);
			}
			else if(Convert.ToBoolean(CutLogDatabase.tasks.Rows[rowtask]["checked_nuclear"].ToString()))
			{
				log_d.d_nuclear = (int)((float)Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["percent_nuclear"].ToString())*log_d.d_main/100);
				if(log_d.d_nuclear%2 != 0)log_d.d_nuclear--;
				mm_nuclear.Value =  log_d.d_nuclear/2;
				diameter_nuclear = (int)(log_d.d_nuclear*scale);
			}
			else if(!checked_nuclear.Checked)
			{
				log_d.d_nuclear = 0;
				diameter_nuclear = 0;
			}

			CircMain1 = new CircMain(this,log_d);
			CircMain1.DiameterMm = log_d.d_main;
			
			// Zabolon and nuclear are created as their _Ctrl kinds, whose exact type names the
			// Circ_ mouse code tests.
			CircZabolon1 = new CircZabolon_Ctrl(this,log_d);
			CircZabolon1.DiameterMm = log_d.d_zabolon;
			CircZabolon1.Visible_Lines = false;
			CircZabolon1.Enabled = checked_zabolon.Checked;
			
			CircNuclear1 = new CircNuclear_Ctrl(this,log_d);
			CircNuclear1.DiameterMm = log_d.d_nuclear;
			CircNuclear1.Enabled = checked_nuclear.Checked;
			
			// With the circle fields now assigned, these calls set ExtScale and the warning labels
			// and lay both circles out.
			checked_zabolon_CheckedChanged(null,null);
			checked_nuclear_CheckedChanged(null,null);

			// Adding and raising in this order stacks nuclear over zabolon over main over outer,
			// so each inner circle gets its own clicks.
			this.Controls.Add(CircExt1);
			this.Controls.Add(CircMain1);
			CircMain1.BringToFront();
			this.Controls.Add(CircZabolon1);
			CircZabolon1.BringToFront();
			this.Controls.Add(CircNuclear1);
			CircNuclear1.BringToFront();

			// Boards are created after the circles, so they sit above them.
			this.load_rects();

			panel1.BringToFront();
			// под Mono окружность закрывает подписи всем своим квадратом (Region обрезает только рисунок)
			label1.BringToFront();
			label2.BringToFront();
			label3.BringToFront();
			label5.BringToFront();
			label7.BringToFront();
			label6.BringToFront();
			label9.BringToFront();
			if(ChangeVariantLabel != null) ChangeVariantLabel.BringToFront();
			up.BringToFront();
			right.BringToFront();
			left.BringToFront();
			down.BringToFront();
			pdown.BringToFront();
			bscale.BringToFront();
			pup.BringToFront();
			// Refresh paints the rebuilt layout before the variants panel thread starts.
			this.Refresh();
			
			// The thread argument carries the form, log_d, nn_task and verswrited by position.
			ArrayList list = new ArrayList(4);
			list.Add(null);
			list.Add(null);
			list.Add(null);
			list.Add(null);
			
			list[0] = this;
			list[1] = log_d;
			list[2] = nn_task;
			list[3] = verswrited;

			thr_process = new Thread(paintverspanel_process);
			thr_process.Start(list);
		}
		public vers_panel vp = null;
		/// <summary>
		/// Builds the variants panel on the worker thread, then Invokes paintpanel. An exception
		/// from Invoke, such as when the form has meanwhile closed, is ignored.
		/// </summary>
		private void paintverspanel_process(object arg)
		{
			ArrayList al = (ArrayList)arg;

			DrawingShapes form =  (DrawingShapes)al[0];
			log_describe log_d =  (log_describe)al[1];
			int nn_task =  (int)al[2];
			
			vp = new vers_panel(form, log_d,nn_task,verswrited);
			
			try{this.Invoke(delegatepaintpanel);}catch{}
		}
		/// <summary>
		/// Runs on the UI thread. It removes old vers controls, skips a panel built for another
		/// diameter, and shows the panel and its scroll and scale buttons only when the panel has
		/// rows.
		/// </summary>
		public void paintpanel()
		{
			try
			{
				// удаляем существующую панельку
				for (int i = this.Controls.Count-1; i >= 0 ;i--)
					if(this.Controls[i].GetType().Name.Substring(0,4) == "vers" ) this.Controls[i].Dispose();
				
				if(vp.log_d.d_main != this.log_d.d_main) return; // из потока пришло не тот диаметр что сейчас
				// рисуем новую панель
				if(vp.mvvers.Rows.Count>0)
				{
					pdown.Left = vp.Left - pdown.Width;		
					pup.Left = vp.Left - pup.Width;
					bscale.Left = vp.Left - bscale.Width;
					pdown.Visible = true;
					pup.Visible = true;
					bscale.Visible = true;
					this.Controls.Add(vp);		
					vp.BringToFront();
					panel1.BringToFront(); // ограничения пиления остаются над панелью вариантов
				}		
				blink.Stop();
				label8.Visible = false;
			}
			catch{}
		}
		/// <summary>
		/// Stores the current variant as the main one in circ, writes it outside any transaction,
		/// sets makemain and closes the form.
		/// </summary>
		public void changevariant(object sender, MouseEventArgs e)
		{
			// выбранный вариант сделать основным
			int ind_original = circ.Rows.IndexOf(dr_circ[0]); // original индекс основной доски
			circ.Rows[ind_original]["vers"] = log_d.vers;
			CutLogDatabase.adapt_circ.Update(circ);
			makemain = true;
			Close();
		}

///
/// Выделение доски МЫШКОЙ предыдущей выделенной доски
//////////////////////////////////////////////////
		public Rect_ SelectedRect = null; // для выбора доски курсором и перемещения клавишами
		
		/// <summary>
		/// Clicking empty form space deselects the current board.
		/// </summary>
		private void DrawingShapes_MouseDown(object sender, MouseEventArgs e)
		{
			if(SelectedRect!=null)
			{
				SelectedRect.select = false;
				SelectedRect.Invalidate();
				SelectedRect = null;
			}
		}
		/// <summary>
		/// Applies the zabolon checkbox using the same three cases as DrawingShapes_Load. textBox1
		/// shows only when the task-wide percentage applies. ExtScale is the zone's pixel size over
		/// diameter_ext: 200 at scale 2 over 500 gives 0.8.
		/// </summary>
		private void checked_zabolon_CheckedChanged(object sender, System.EventArgs e)
		{
			if(CircZabolon1 != null )
			{
				//NumericUpDown
				mm_zabolon.Enabled = checked_zabolon.Checked;
				//draw
				CircZabolon1.Enabled = checked_zabolon.Checked;
				if(checked_zabolon.Checked)
				{
					textBox1.Visible = false;
					log_d.d_zabolon = (int)(mm_zabolon.Value*2);
					CircZabolon1.ExtScale = log_d.d_zabolon*scale/diameter_ext;
				}
				else if(Convert.ToBoolean(CutLogDatabase.tasks.Rows[rowtask]["checked_zabolon"].ToString()))
				{
					textBox1.Visible = true;
					log_d.d_zabolon = (int)((float)Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["percent_zabolon"].ToString())*log_d.d_main/100);
					if(log_d.d_zabolon%2 != 0)log_d.d_zabolon--;
					CircZabolon1.ExtScale = log_d.d_zabolon*scale/diameter_ext;
				}
				else if(!checked_zabolon.Checked)
				{
					textBox1.Visible = false;
					log_d.d_zabolon = log_d.d_main;
					// Without a limit, the zone takes the main circle's ExtScale, so both circles
					// coincide.
					CircZabolon1.ExtScale = CircMain1.ExtScale;
				}
				CircZabolon1.OnRes_Form(null,null);
			}
		}
		/// <summary>
		/// Same as the zabolon handler for the nuclear zone, with textBox2 as the warning.
		/// </summary>
		private void checked_nuclear_CheckedChanged(object sender, System.EventArgs e)
		{
			if(CircNuclear1 != null )
			{
				//NumericUpDown
				mm_nuclear.Enabled = checked_nuclear.Checked;
				//draw
				CircNuclear1.Enabled = checked_nuclear.Checked;
				if(checked_nuclear.Checked)
				{
					textBox2.Visible = false;
					log_d.d_nuclear = (int)(mm_nuclear.Value*2);
					CircNuclear1.ExtScale = log_d.d_nuclear*scale/diameter_ext;
				}
				else if(Convert.ToBoolean(CutLogDatabase.tasks.Rows[rowtask]["checked_nuclear"].ToString()))
				{
					textBox2.Visible = true;
					log_d.d_nuclear = (int)((float)Convert.ToInt32(CutLogDatabase.tasks.Rows[rowtask]["percent_nuclear"].ToString())*log_d.d_main/100);
					if(log_d.d_nuclear%2 != 0)log_d.d_nuclear--;
					CircNuclear1.ExtScale = log_d.d_nuclear*scale/diameter_ext;
				}
				else if(!checked_nuclear.Checked)
				{
					textBox2.Visible = false;
					log_d.d_nuclear = 0;
					// An ExtScale of 0 lays the nuclear control out at zero size.
					CircNuclear1.ExtScale = 0;
				}
				CircNuclear1.OnRes_Form(null,null);
			}
		}

		/// <summary>
		/// Spinner changes are doubled into log_d (100 becomes 200) and the circle is laid out
		/// again.
		/// </summary>
		private void mm_zabolon_ValueChanged(object sender, System.EventArgs e)
		{
			if(CircZabolon1 != null )
			{
				//log_describe
				log_d.d_zabolon = (int)(mm_zabolon.Value*2);
				//draw
				CircZabolon1.ExtScale = log_d.d_zabolon*scale/diameter_ext;
				CircZabolon1.OnRes_Form(null,null);
			}
		}

		private void mm_nuclear_ValueChanged(object sender, System.EventArgs e)
		{
			if(CircNuclear1 != null )
			{
				//log_describe
				log_d.d_nuclear = (int)(mm_nuclear.Value*2);
				//draw
				CircNuclear1.ExtScale = log_d.d_nuclear*scale/diameter_ext;
				CircNuclear1.OnRes_Form(null,null);
			}
		}
		
		/// <summary>
		/// Both menu pairs share save_rectangles and differ only in whether the current layout is
		/// saved first.
		/// </summary>
		private void NextDiam_Click(object sender, System.EventArgs e)
		{
			save_rectangles((int)eventmode.NextDiam,true,0);
		}

		private void PrevDiam_Click(object sender, System.EventArgs e)
		{
			save_rectangles((int)eventmode.PrevDiam,true,0);
		}

		private void следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			save_rectangles((int)eventmode.NextDiam,false,0);
		}

		private void предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			save_rectangles((int)eventmode.PrevDiam,false,0);
		}
		
		/// <summary>
		/// The form closes only after a successful save, so a failed save keeps it open with the
		/// changes.
		/// </summary>
		private void выходССохранениемToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			DataRow dr_prev = dr_circ[0]; // текущая строчка ствола
			int ind_original = circ.Rows.IndexOf(dr_prev); // original индекс основной доски
			if(save_(ind_original)) Close();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		// диаметр ввод
		public TextBox findbox = null;
		/// <summary>
		/// Opens a text box for typing a diameter in centimetres. It appears at the context menu's
		/// last position, or near the middle while that position is still (0, 0).
		/// </summary>
		private void показатьДиаметрToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			findbox = new TextBox();// диаметр_ввод
			if(contextMenuStrip1.Top == 0 && contextMenuStrip1.Left ==0 )
			{
				findbox.Top = this.ClientSize.Height/2 - findbox.Height;
				findbox.Left = this.ClientSize.Width/2 - findbox.Width;
			}
			else
			{
				findbox.Top = contextMenuStrip1.Top;
				findbox.Left = contextMenuStrip1.Left;
			}				
			findbox.Size = new System.Drawing.Size(215, 20);
			findbox.Font = new System.Drawing.Font(findbox.Font.Name, 7, findbox.Font.Style, findbox.Font.Unit);
			findbox.BackColor = Color.LightGreen;
			this.Controls.Add(findbox);
			findbox.BringToFront();
			findbox.KeyPress += new KeyPressEventHandler(keyp_findbox);
				
			findbox.Text = "Введите диаметр в сантиметрах и нажмите Enter";
			findbox.Focus();
			// The caret goes to the start so the first digit typed triggers the clearing rule in
			// keyp_findbox.
			findbox.Select(0,0);
		}
		private MessageFilter1 filter1; // снимается в Dispose
		/// <summary>
		/// Application-wide filter. Any left or right button press (0x0201, 0x0204) commits or
		/// discards the diameter box, and returning false still delivers the message.
		/// </summary>
		public class MessageFilter1 : IMessageFilter 
		{
			DrawingShapes tt;
			public MessageFilter1(DrawingShapes t)
			{tt = t;}
			public bool PreFilterMessage(ref Message m) 
			{
				if(m.Msg == 0x0201 || m.Msg == 0x0204)tt.lost_focus_findbox();
				return false;
			}
		}
		// можно вводить 2 символа диаметра	
		public void keyp_findbox(object sender, KeyPressEventArgs e)
		{
			// Esc cancels, Enter commits, and Backspace and '.' pass; other non-digits are
			// blocked. The first digit clears the long prompt, and a third digit is blocked:
			// typing 4, 5, 6 leaves "45".
			if(!char.IsDigit(e.KeyChar))           // not digit
			{
				if(e.KeyChar == 27) remove_findbox(); // esc
				else if(e.KeyChar == 13)lost_focus_findbox(); // Enter
				else if(e.KeyChar != 8 && e.KeyChar != '.')e.Handled = true;
			}
			else 
			{
				if(findbox.Text.Length > 5)findbox.Text = "";
				else if(findbox.Text.Length > 1 )e.Handled = true;
			}
		}
		/// <summary>
		/// Only input from 10 to 79 switches the diameter. In every case the box is removed
		/// afterwards, and the prompt text itself fails to parse.
		/// </summary>
		public void lost_focus_findbox()
		{
			if(findbox != null)
			{
				// ищем
				int diam = 0;
				if(Int32.TryParse(findbox.Text,out diam)) if(diam > 9 && diam < 80) save_rectangles((int)eventmode.directchange,false,diam);
				remove_findbox();
			}
		}
		/// <summary>
		/// Focus returns to the form so later keys reach ProcessCmdKey.
		/// </summary>
		public void remove_findbox()
		{
			findbox.KeyPress -= new KeyPressEventHandler(keyp_findbox);
			findbox.Dispose();
			findbox = null;
			Focus();
		}
		// вызов справки
		public void help_Click(object sender, System.EventArgs e)
		{
			HelpWindow pp = new HelpWindow(this,strhelp,450,440);
			pp.Show();
		}	
		
		// сдвиг всего рисунка кнопками в 4 стороны
		private Button moveparam1 = null; // какая кнопка позиционирования нажата 
		// отпустили мышку
		private void button1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{timer1.Enabled = false;}
		//нажали
		private void up_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The pressed button shifts once at once, then timer1 repeats the shift every 75 ms
			// until the mouse is released.
			moveparam1 = (Button)sender;
			move1();
			timer1.Enabled = true;
		}
		private void timer1_Tick(object sender, System.EventArgs e)
		{move1();}
		/// <summary>
		/// Shifts the shared centre by 20 px along with every circle and every board whose l_real
		/// is above 0. A form resize lets CircExt recompute the centre, which discards the shift.
		/// </summary>
		private void move1()
		{
			int vert = 0;
			int hor = 0;
			if( moveparam1.Name == "up" ) // направление зависит от того какая кнопка была нажата
			{vert = -20;cent_top -= 20;}
			else if( moveparam1.Name == "down" )
			{vert = +20;cent_top += 20;}
			else 	if( moveparam1.Name == "left" )
			{hor = -20;cent_left -= 20;}
			else  if( moveparam1.Name == "right" )
			{hor = +20;cent_left += 20;}

			for (int i = this.Controls.Count-1; i >= 0 ;i--)
				if((this.Controls[i].GetType().Name.Substring(0,5) == "Rect_" && ((Rect_)this.Controls[i]).l_real > 0) || this.Controls[i].GetType().Name.Substring(0,4) == "Circ" )
				{
					this.Controls[i].Top += vert;
					this.Controls[i].Left += hor;
				}
		}
		
		// метод перемещения мышкой панели с вариантами
		private Button moveparam2 = null; // какая кнопка позиционирования нажата 
		private void timer2_Tick(object sender, System.EventArgs e)
		{move2(100);}
		/// <summary>
		/// pup moves the panel up by step while its bottom is below the client height minus 30, and
		/// pdown moves it down while its top is above 0.
		/// </summary>
		private void move2(int step)
		{
			if(vp == null) return; // панель вариантов еще загружается
			int z = 0;
			if(moveparam2.Name == "pup")
			{
				if(vp.Bottom > this.ClientSize.Height-30)z = - step;
			}
			else if(moveparam2.Name == "pdown")
			{
				if(vp.Top < 0)z = step;
			}
			vp.Top += z;
		}
		private void pdown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			moveparam2 = (Button)sender;
			move2(100);
			timer2.Enabled = true;
		}
		// отпустили мышку
		private void pdown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{timer2.Enabled = false;}
		
		/// <summary>
		/// Two widths for the variants panel, with verswidth holding the current one.
		/// </summary>
		public int verswidth1 = 350;
		public int verswidth2 = 700;
		public int verswidth = 350;

		/// <summary>
		/// Toggles the panel width and the magnifier icon, then rebuilds the controls without
		/// reloading the diameter row.
		/// </summary>
		private void bscale_Click(object sender, System.EventArgs e)
		{
			if(verswidth == verswidth1)
			{
				verswidth = verswidth2;
				bscale.BackgroundImage = CutLog.Properties.Resources.lupa_minus;
			}
			else 
			{
				verswidth = verswidth1;
				bscale.BackgroundImage = CutLog.Properties.Resources.lupa_plus;
			}
			
			// удаляем существующую панельку
			remove_controls_old();
			this.DrawingShapes_Load(null,null);
		}
		
		//метод обработки работы с выделенной доской стрелками пробелом
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Key checks use the bare key code, while the plain-arrow branches compare keyData so
			// that Ctrl+arrow reaches the later branches.
			Keys key = keyData & Keys.KeyCode; // клавиша без Ctrl, Shift и Alt
			if(key == Keys.F1)
			{
				this.help_Click(null,null);		
				return true;
			}

			// While the diameter box has focus, every key goes to it.
			if(findbox != null && findbox.Focused == true)
			return base.ProcessCmdKey(ref msg, keyData); 
			
			// pressctrl is set here and cleared only in DrawingShapes_KeyUp when the Control key is
			// released, so the Ctrl-arrow and Ctrl-letter branches below depend on that pairing.
			if(key == Keys.ControlKey)  pressctrl = true; // блокируем нажатие на стрелки для ctrl + ...
			// Ctrl+F, R, L, S and Q go to base processing so the context menu shortcuts fire.
			if(pressctrl && key == Keys.F) // блокируем нажатие на стрелки для ctrl + F
			return base.ProcessCmdKey(ref msg, keyData); 
			if(pressctrl && key == Keys.R) // блокируем нажатие на стрелки для ctrl + R
			return base.ProcessCmdKey(ref msg, keyData); 
			if(pressctrl && key == Keys.L) // блокируем нажатие на стрелки для ctrl + L
			return base.ProcessCmdKey(ref msg, keyData); 
			if(pressctrl && key == Keys.S) // блокируем нажатие на стрелки для ctrl + S
			return base.ProcessCmdKey(ref msg, keyData); 
			if(key == Keys.Q)
			return base.ProcessCmdKey(ref msg, keyData); // клавиша Q

			// With a board selected, keys delete, copy, turn or move it. Without one, Up and Down
			// scroll the variants panel.
			if(SelectedRect != null)
			{ 
				// только для выделенного квадрата
				if( key == Keys.Escape || key == Keys.Delete ) //	Esc  или Delete
				{
					// Marking the moving row deleted makes save_ remove it from the database. A
					// failure here still disposes the board.
					try{moving.Rows[SelectedRect.ind].Delete();}catch{}
					SelectedRect.Dispose();
					SelectedRect = null;
					Focus();
				}
				else if( key == Keys.C) // C
				{
					// The copy is the same board type with the next nn, offset by w_cutt up and to
					// the right: top 300 with w_cutt 5 gives 295. Sizes are halved because Rect_
					// keeps them doubled.
					DataRow dr_mov_new = moving.NewRow();
					dr_mov_new["nn"] = ++nn_moving;
					dr_mov_new["nn_task"] = nn_task;
					dr_mov_new["nn_mov"] = SelectedRect.nn_mov;
					dr_mov_new["d_main"] = log_d.d_main;
					dr_mov_new["vers"] = log_d.vers;
					double topx = SelectedRect.top - w_cutt; // кординаты в мм
					dr_mov_new["topx"] = topx;
					double leftx = SelectedRect.left + w_cutt;
					dr_mov_new["leftx"] = leftx;
					dr_mov_new["turn"] = SelectedRect.turn;
					moving.Rows.Add(dr_mov_new);

					int ind_list = moving.Rows.IndexOf(dr_mov_new);
					
					Rect_ rect = new Rect_(leftx,topx,SelectedRect.h/2,SelectedRect.w/2,SelectedRect.l/2,SelectedRect.hp,SelectedRect.wp,SelectedRect.lp,SelectedRect.stoim,SelectedRect.nn_mov,nn_moving,ind_list,SelectedRect.turn,this);
					SelectedRect.select = false;
					SelectedRect.Invalidate();
					rect.select = true;	
					// Selection moves to the copy, so repeated C presses chain copies.
					SelectedRect = rect;

					this.Controls.Add(rect);
					rect.BringToFront();			
					
					up.BringToFront();
					right.BringToFront();
					left.BringToFront();
					down.BringToFront();
				}
				else if(key == Keys.Tab)
				{
					//Tab доска перевернута
					if(SelectedRect.turn)SelectedRect.turn = false;
					else SelectedRect.turn = true;
					// The turn flag is written to the board's moving row before the board lays
					// itself out and repaints.
					moving.Rows[SelectedRect.ind]["turn"] = SelectedRect.turn;
					SelectedRect.OnRes_Form(null,null);
					SelectedRect.Invalidate();
				}
				//стрелки	- перемещение доски	
				else if(keyData == Keys.Left)
				{
					// A plain arrow moves the board by scale pixels, one log_d unit.
					SelectedRect.Left = SelectedRect.Left - (int)scale;	
				}
				else if(keyData == Keys.Right)
				{
					SelectedRect.Left = SelectedRect.Left + (int)scale;
				}
				else if(keyData == Keys.Down)
				{
					SelectedRect.Top = SelectedRect.Top + (int)scale;	
				}
				else if(keyData == Keys.Up)
				{
					SelectedRect.Top = SelectedRect.Top - (int)scale;	
				}
				//ctrl + стрелки на ширину пропила	
				else if(key == Keys.Down && pressctrl)
				{SelectedRect.Top = SelectedRect.Top + (int)scale*w_cutt;}
				else if(key == Keys.Up && pressctrl)
				{	SelectedRect.Top = SelectedRect.Top - (int)scale*w_cutt;}
				else if(key == Keys.Left && pressctrl)
				{SelectedRect.Left = SelectedRect.Left - (int)scale*w_cutt;}
				else if(key == Keys.Right && pressctrl)
				{SelectedRect.Left = SelectedRect.Left + (int)scale*w_cutt;}
			}
			else // стрелки для панельки вариантов
			{
				if( key == Keys.Down)
				{
					moveparam2 = this.pup;
					move2(100);
				}
				else 	if( key == Keys.Up)
				{
					moveparam2 = this.pdown;
					move2(100);
				}
			}
			// Returning true consumes every other key, so child controls never receive it.
			return true;
		}
		private void DrawingShapes_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releasing Control ends the Ctrl+ combinations that ProcessCmdKey tracks.
			if(e.KeyCode == System.Windows.Forms.Keys.ControlKey) pressctrl = false;
			if(SelectedRect!=null)
			{
				SelectedRect.lbl_MouseUp(null,null); // пересохранить сдвигание после нажатия стрелок
				SelectedRect.Invalidate();
			}
		}
		
		public static string strhelp = "  В зоне основного диаметра можно производить изменения, то есть доски можно"
			+ "  удалять, добавлять(копировать), передвигать, переворачивать.\r\n" 
			+ "    Для этого надо сначала доску выбрать – простым нажатием мыши, при этом она становится красной. Затем :\n"
			+ "   -  Удалять\n"
			+ "           Клавишами Esc или Del\n"
			+ "   -  Добавлять(копировать)\n"
			+ "           Клавиша  С\n"
			+ "   -  Передвигать\n"
			+ "           Мышкой\n"
			+ "           Клавишами - ВВЕРХ, ВНИЗ, ВЛЕВО, ВПРАВО (на пол миллиметра)\n"
			+ "           Клавишами - (Ctrl) +\tВВЕРХ, ВНИЗ, ВЛЕВО, ВПРАВО (на величину пропила)\n"
			+ "   -  Переворачивать\n"
			+ "           Клавиша  - Tab\n"
			+ "**********************************\n"
			+ "   По панели с вариантами можно перемещаться, кроме нажатия мышкой на стрелки навигации, \n"
			+ "          Cтрелками ВВЕРХ ВНИЗ или колесиком мышки\n"
			+ "**********************************\n"
			+ "   Между диаметрами рекомендуется перемещаться (без сохранения изменений) с помощью клавищ:\n"
			+ "          (Ctrl) + R - перемещаемся на следующий диаметр\n"
			+ "          (Ctrl) + L - перемещаемся на предыдущий диаметр\n"
			+ "**********************************\n"
			+ "   Другой функционал доступен через меню, вызываемое нажатием правой кнопкой мыши, слева каждой строчки меню прописаны горячие клавиши для меню - пользуйтесь";

		/// <summary>
		/// Static, so the flag is shared by every DrawingShapes instance.
		/// </summary>
		public static bool pressctrl = false; 

		/// <summary>
		/// Saved variant of the current diameter, or -1 when no single circ row matched.
		/// </summary>
		public int verswrited = -1;

		/// <summary>
		/// Flips the flag and changes the menu caption to offer the opposite action.
		/// </summary>
		private void ОтключитьАвтоприклеивание_Click(object sender, System.EventArgs e)
{
if(автоприклеивание)
{
автоприклеивание = false;
ОтключитьАвтоприклеивание.Text = "Включить автоприклеивание";
}
else
{
автоприклеивание = true;
ОтключитьАвтоприклеивание.Text = "Отключить автоприклеивание";
}
}
		public bool автоприклеивание = true;
		
		public System.Windows.Forms.Label label5;
		public System.Windows.Forms.Label label7;
		public System.Windows.Forms.Panel panel1;
		public Label label6;
        private System.ComponentModel.IContainer components;
		public ContextMenuStrip contextMenuStrip1;
		public ToolStripMenuItem следующийДиаметрToolStripMenuItem;
		public ToolStripMenuItem предыдущийДиаметрToolStripMenuItem;
		public ToolStripMenuItem выходБезСохранениToolStripMenuItem;
		public ToolStripSeparator toolStripMenuItem1;
		public ToolStripMenuItem выходССохранениемToolStripMenuItem;
		public ToolStripMenuItem предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem;
		public ToolStripMenuItem следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem;
		public ToolStripSeparator toolStripMenuItem2;
		public ToolStripMenuItem показатьДиаметрToolStripMenuItem;
		public ToolStripSeparator toolStripMenuItem4;
		public Button up;
		public Button right;
		public Button left;
		public Button down;
		public System.Windows.Forms.Timer timer2;
		public System.Windows.Forms.Timer timer1;
		public Button pdown;
		public Button pup;
		public Button bscale;
		private Label label8;
		public Label label9;
		public ToolStripMenuItem help;
		public ToolStripSeparator toolStripMenuItem3;
		public Label textBox1;
		public Label textBox2;
		public ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem ОтключитьАвтоприклеивание;

		/// <summary>
		/// Removing the application-wide filter stops it from calling into this form after the form
		/// is gone.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				Application.RemoveMessageFilter(filter1);
				blink.Dispose(); // мигание могло не остановиться, если панель вариантов не успела загрузиться
				if (components != null) 
				{
                    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Designer layout. KeyPreview lets the form see keys before child controls. Load runs
		/// DrawingShapes_Load with a non-null sender. The Ctrl+R, L, F, S, Q and F1 menu shortcuts
		/// are the keys ProcessCmdKey lets through.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingShapes));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mm_nuclear = new System.Windows.Forms.NumericUpDown();
            this.checked_nuclear = new System.Windows.Forms.CheckBox();
            this.checked_zabolon = new System.Windows.Forms.CheckBox();
            this.mm_zabolon = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.следующийДиаметрToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.предыдущийДиаметрToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ОтключитьАвтоприклеивание = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.показатьДиаметрToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.help = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.выходССохранениемToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.выходБезСохранениToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.up = new System.Windows.Forms.Button();
            this.right = new System.Windows.Forms.Button();
            this.left = new System.Windows.Forms.Button();
            this.down = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pdown = new System.Windows.Forms.Button();
            this.pup = new System.Windows.Forms.Button();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.bscale = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mm_nuclear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mm_zabolon)).BeginInit();
            this.panel1.SuspendLayout();
            // contextMenuStrip1 не приостанавливается: Mono регистрирует ShortcutKeys пункта, только если пункт уже разложен в меню
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(4, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "label2";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(4, 39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "label3";
            // 
            // mm_nuclear
            // 
            this.mm_nuclear.Location = new System.Drawing.Point(142, 167);
            this.mm_nuclear.Maximum = new decimal(new int[] {
            900,
            0,
            0,
            0});
            this.mm_nuclear.Name = "mm_nuclear";
            this.mm_nuclear.Size = new System.Drawing.Size(44, 20);
            this.mm_nuclear.TabIndex = 19;
            this.mm_nuclear.TabStop = false;
            this.mm_nuclear.ValueChanged += new System.EventHandler(this.mm_nuclear_ValueChanged);
            // 
            // checked_nuclear
            // 
            this.checked_nuclear.AutoSize = true;
            this.checked_nuclear.Location = new System.Drawing.Point(142, 149);
            this.checked_nuclear.Name = "checked_nuclear";
            this.checked_nuclear.Size = new System.Drawing.Size(95, 17);
            this.checked_nuclear.TabIndex = 16;
            this.checked_nuclear.TabStop = false;
            this.checked_nuclear.Text = "в сердцевине";
            this.checked_nuclear.UseVisualStyleBackColor = true;
            this.checked_nuclear.CheckedChanged += new System.EventHandler(this.checked_nuclear_CheckedChanged);
            // 
            // checked_zabolon
            // 
            this.checked_zabolon.AutoSize = true;
            this.checked_zabolon.Location = new System.Drawing.Point(8, 149);
            this.checked_zabolon.Name = "checked_zabolon";
            this.checked_zabolon.Size = new System.Drawing.Size(122, 17);
            this.checked_zabolon.TabIndex = 19;
            this.checked_zabolon.TabStop = false;
            this.checked_zabolon.Text = "в заболонной зоне";
            this.checked_zabolon.UseVisualStyleBackColor = true;
            this.checked_zabolon.CheckedChanged += new System.EventHandler(this.checked_zabolon_CheckedChanged);
            // 
            // mm_zabolon
            // 
            this.mm_zabolon.Location = new System.Drawing.Point(8, 167);
            this.mm_zabolon.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.mm_zabolon.Name = "mm_zabolon";
            this.mm_zabolon.Size = new System.Drawing.Size(41, 20);
            this.mm_zabolon.TabIndex = 13;
            this.mm_zabolon.TabStop = false;
            this.mm_zabolon.ValueChanged += new System.EventHandler(this.mm_zabolon_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 133);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(235, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Ограничения пиления для данного диаметра";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.mm_nuclear);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.checked_nuclear);
            this.panel1.Controls.Add(this.checked_zabolon);
            this.panel1.Controls.Add(this.mm_zabolon);
            this.panel1.Location = new System.Drawing.Point(767, 424);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(242, 189);
            this.panel1.TabIndex = 21;
            this.panel1.TabStop = true;
            this.panel1.Visible = true;
            // 
            // textBox2
            // 
            this.textBox2.ForeColor = System.Drawing.Color.Red;
            this.textBox2.Location = new System.Drawing.Point(7, 66);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(228, 57);
            this.textBox2.TabIndex = 24;
            this.textBox2.Text = "Ограничения пиления в сердцевине на данный диаметр выставлены в процентах в окне" +
    " размеров и распространяются на все диаметры данной задачи";
            // 
            // textBox1
            // 
            this.textBox1.ForeColor = System.Drawing.Color.Red;
            this.textBox1.Location = new System.Drawing.Point(5, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(228, 57);
            this.textBox1.TabIndex = 23;
            this.textBox1.Text = "Ограничения пиления в заболонной зоне на данный диаметр выставлены в процентах в" +
    " окне размеров и распространяются на все диаметры данной задачи";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))); 
            this.label6.Location = new System.Drawing.Point(4, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "label6";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem,
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem,
            this.toolStripMenuItem1,
            this.следующийДиаметрToolStripMenuItem,
            this.предыдущийДиаметрToolStripMenuItem,
            this.toolStripSeparator1,
            this.ОтключитьАвтоприклеивание,
            this.toolStripMenuItem2,
            this.показатьДиаметрToolStripMenuItem,
            this.toolStripMenuItem3,
            this.help,
            this.toolStripMenuItem4,
            this.выходССохранениемToolStripMenuItem,
            this.выходБезСохранениToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(424, 232);
            // 
            // следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem
            // 
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Image")));
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Name = "следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem";
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+R";
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Text = "Следующий диаметр (текущие изменения НЕ сохраняются)";
            this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Click += new System.EventHandler(this.следующийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem_Click);
            // 
            // предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem
            // 
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Image")));
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Name = "предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem";
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+L";
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Text = "Предыдущий диаметр (текущие изменения НЕ сохраняются)";
            this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem.Click += new System.EventHandler(this.предыдущийДиаметртекущиеИзмененияНЕСохраняютсяToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(420, 6);
            // 
            // следующийДиаметрToolStripMenuItem
            // 
            this.следующийДиаметрToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("следующийДиаметрToolStripMenuItem.Image")));
            this.следующийДиаметрToolStripMenuItem.Name = "следующийДиаметрToolStripMenuItem";
            this.следующийДиаметрToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.следующийДиаметрToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.следующийДиаметрToolStripMenuItem.Text = "Следующий диаметр (текущие изменения сохраняются)";
            this.следующийДиаметрToolStripMenuItem.Click += new System.EventHandler(this.NextDiam_Click);
            // 
            // предыдущийДиаметрToolStripMenuItem
            // 
            this.предыдущийДиаметрToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("предыдущийДиаметрToolStripMenuItem.Image")));
            this.предыдущийДиаметрToolStripMenuItem.Name = "предыдущийДиаметрToolStripMenuItem";
            this.предыдущийДиаметрToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.предыдущийДиаметрToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.предыдущийДиаметрToolStripMenuItem.Text = "Предыдущий диаметр (текущие изменения сохраняются)";
            this.предыдущийДиаметрToolStripMenuItem.Click += new System.EventHandler(this.PrevDiam_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(420, 6);
            // 
            // ОтключитьАвтоприклеивание
            // 
            this.ОтключитьАвтоприклеивание.Name = "ОтключитьАвтоприклеивание";
            this.ОтключитьАвтоприклеивание.Size = new System.Drawing.Size(423, 22);
            this.ОтключитьАвтоприклеивание.Text = "Отключить автоприклеивание";
            this.ОтключитьАвтоприклеивание.Click += new System.EventHandler(this.ОтключитьАвтоприклеивание_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(420, 6);
            // 
            // показатьДиаметрToolStripMenuItem
            // 
            this.показатьДиаметрToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("показатьДиаметрToolStripMenuItem.Image")));
            this.показатьДиаметрToolStripMenuItem.Name = "показатьДиаметрToolStripMenuItem";
            this.показатьДиаметрToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+F";
            this.показатьДиаметрToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.показатьДиаметрToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.показатьДиаметрToolStripMenuItem.Text = "Показать диаметр";
            this.показатьДиаметрToolStripMenuItem.Click += new System.EventHandler(this.показатьДиаметрToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(420, 6);
            // 
            // help
            // 
            this.help.Image = ((System.Drawing.Image)(resources.GetObject("help.Image")));
            this.help.Name = "help";
            this.help.ShortcutKeyDisplayString = "F1";
            this.help.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.help.Size = new System.Drawing.Size(423, 22);
            this.help.Text = "Help";
            this.help.Click += new System.EventHandler(this.help_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(420, 6);
            // 
            // выходССохранениемToolStripMenuItem
            // 
            this.выходССохранениемToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("выходССохранениемToolStripMenuItem.Image")));
            this.выходССохранениемToolStripMenuItem.Name = "выходССохранениемToolStripMenuItem";
            this.выходССохранениемToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
            this.выходССохранениемToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.выходССохранениемToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.выходССохранениемToolStripMenuItem.Text = "Выход с сохранением";
            this.выходССохранениемToolStripMenuItem.Click += new System.EventHandler(this.выходССохранениемToolStripMenuItem_Click);
            // 
            // выходБезСохранениToolStripMenuItem
            // 
            this.выходБезСохранениToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("выходБезСохранениToolStripMenuItem.Image")));
            this.выходБезСохранениToolStripMenuItem.Name = "выходБезСохранениToolStripMenuItem";
            this.выходБезСохранениToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Q";
            this.выходБезСохранениToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.выходБезСохранениToolStripMenuItem.Size = new System.Drawing.Size(423, 22);
            this.выходБезСохранениToolStripMenuItem.Text = "Выход без сохранения";
            this.выходБезСохранениToolStripMenuItem.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label5.Location = new System.Drawing.Point(201, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 24;
            this.label5.Text = "вариант";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(183, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(14, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "0";
            // 
            // up
            // 
            this.up.BackgroundImage = global::CutLog.Properties.Resources.up;
            this.up.Cursor = System.Windows.Forms.Cursors.Hand;
            this.up.FlatAppearance.BorderSize = 0;
            this.up.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.up.Location = new System.Drawing.Point(0, 0);
            this.up.Name = "up";
            this.up.Size = new System.Drawing.Size(22, 22);
            this.up.TabIndex = 36;
            this.up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.up_MouseDown);
            this.up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button1_MouseUp);
            // 
            // right
            // 
            this.right.BackgroundImage = global::CutLog.Properties.Resources.right;
            this.right.Cursor = System.Windows.Forms.Cursors.Hand;
            this.right.FlatAppearance.BorderSize = 0;
            this.right.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.right.Location = new System.Drawing.Point(0, 0);
            this.right.Name = "right";
            this.right.Size = new System.Drawing.Size(22, 22);
            this.right.TabIndex = 35;
            this.right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.up_MouseDown);
            this.right.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button1_MouseUp);
            // 
            // left
            // 
            this.left.BackgroundImage = global::CutLog.Properties.Resources.left;
            this.left.Cursor = System.Windows.Forms.Cursors.Hand;
            this.left.FlatAppearance.BorderSize = 0;
            this.left.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.left.Location = new System.Drawing.Point(0, 0);
            this.left.Name = "left";
            this.left.Size = new System.Drawing.Size(22, 22);
            this.left.TabIndex = 34;
            this.left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.up_MouseDown);
            this.left.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button1_MouseUp);
            // 
            // down
            // 
            this.down.BackgroundImage = global::CutLog.Properties.Resources.down;
            this.down.Cursor = System.Windows.Forms.Cursors.Hand;
            this.down.FlatAppearance.BorderSize = 0;
            this.down.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.down.Location = new System.Drawing.Point(0, 0);
            this.down.Name = "down";
            this.down.Size = new System.Drawing.Size(22, 22);
            this.down.TabIndex = 33;
            this.down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.up_MouseDown);
            this.down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button1_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 75;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pdown
            // 
            this.pdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pdown.BackgroundImage = global::CutLog.Properties.Resources.down;
            this.pdown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pdown.FlatAppearance.BorderSize = 0;
            this.pdown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pdown.Location = new System.Drawing.Point(0, 0);
            this.pdown.Name = "pdown";
            this.pdown.Size = new System.Drawing.Size(22, 22);
            this.pdown.TabIndex = 31;
            this.pdown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pdown_MouseDown);
            this.pdown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pdown_MouseUp);
            // 
            // pup
            // 
            this.pup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pup.BackgroundImage = global::CutLog.Properties.Resources.up;
            this.pup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pup.FlatAppearance.BorderSize = 0;
            this.pup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pup.Location = new System.Drawing.Point(0, 0);
            this.pup.Name = "pup";
            this.pup.Size = new System.Drawing.Size(22, 22);
            this.pup.TabIndex = 30;
            this.pup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pdown_MouseDown);
            this.pup.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pdown_MouseUp);
            // 
            // timer2
            // 
            this.timer2.Interval = 75;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // bscale
            // 
            this.bscale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bscale.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bscale.FlatAppearance.BorderSize = 0;
            this.bscale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bscale.Location = new System.Drawing.Point(0, 0);
            this.bscale.Name = "bscale";
            this.bscale.Size = new System.Drawing.Size(32, 32);
            this.bscale.TabIndex = 32;
            this.bscale.Click += new System.EventHandler(this.bscale_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(842, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 16);
            this.label8.TabIndex = 37;
            this.label8.Text = "Загрузка вариантов";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))); 
            this.label9.Location = new System.Drawing.Point(4, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 38;
            this.label9.Text = "label9";
            // 
            // DrawingShapes
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1012, 616);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.bscale);
            this.Controls.Add(this.pdown);
            this.Controls.Add(this.pup);
            this.Controls.Add(this.down);
            this.Controls.Add(this.left);
            this.Controls.Add(this.right);
            this.Controls.Add(this.up);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "DrawingShapes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Карта раскроя, для вызова справки нажмите  F1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DrawingShapes_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DrawingShapes_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawingShapes_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.mm_nuclear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mm_zabolon)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        /// <summary>
        /// Parameterless delegate type used to Invoke paintpanel.
        /// </summary>
        public delegate void paintverspanel();
	}
}
