/*
 * Draws the nested circles of a log cross-section (outer, main, zabolon zone and nuclear) as round
 * WinForms controls centred on a shared point of a DrawingShapes form. In OnRes_Form each control
 * sizes itself from the form's diameter_ext times its own ExtScale, then writes its pixel diameter
 * back into the form's matching field. The CircExt instance first recomputes the form's scale,
 * diameter_ext and centre, and the others read those values, so CircExt has to be created and
 * resized first. Only the zabolon and nuclear kinds wire the mouse handlers. A press near the rim
 * resizes the circle, clamped between its neighbours and written back into log_d. A press on a
 * vertical line of CircZabolon_Ctrl drags that line instead.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CutLog
{
    //класс контролов
    public class Circ_ : Control
    {
        /// <summary>
        /// Pixel distance from the horizontal centre to each of the two vertical lines painted by
        /// CircZabolon. It is kept in step with koef_line_from_center, its fraction of diameter_,
        /// so the lines keep their proportion when the circle changes size.
        /// </summary>
        public int line_from_center;        
        public double koef_line_from_center;
        int clickOffsetX;
        int clickOffsetY;
        //переменные для выстраивания и масштабирования диаметров
        public int diameter_;
        /// <summary>
        /// Diameter in the same units as the log_d diameters. It is set by the form, or after a
        /// resize drag as the pixel diameter divided by the form's scale.
        /// </summary>
        public int DiameterMm;
        /// <summary>
        /// Ratio of this circle's pixel diameter to the form's diameter_ext, which OnRes_Form
        /// multiplies back: 1 gives the outer circle, and 0.8 with diameter_ext 500 gives 400 px.
        /// </summary>
        public double ExtScale;
        //переменные
        public DrawingShapes thisform;
        public log_describe log_d;
        /// <summary>
        /// Read only by CircZabolon.OnPaint to decide whether the two vertical lines are drawn.
        /// </summary>
        public bool Visible_Lines;
        
        /// <summary>
        /// Set by lbl_MouseDown and cleared by lbl_MouseUp. lbl_MouseMove tests isDragging before
        /// isResizing.
        /// </summary>
        public bool isDragging = false;
        public bool isResizing = false;

        //конструктор для контролов
        public Circ_(DrawingShapes frm, log_describe log_d_)
        {
            // Subscribing to the form's Resize makes every circle lay itself out again when the
            // form changes size. Subclass constructors call OnRes_Form once themselves for the
            // first layout.
            thisform = frm;
            log_d = log_d_;
            //привязка контрола к обработке событий изменения размера формы
            thisform.Resize += OnRes_Form;

            // User painting with double buffering draws each circle in one pass, without a
            // separate background erase.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        /// <summary>
        /// Clips the control to the ellipse inscribed in its client rectangle. The square corners
        /// then neither paint nor take mouse input, so circles underneath stay visible and
        /// clickable.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {

            base.OnResize(e);

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();

            // Set a new clipping region to the internal path.

            gp.AddEllipse(this.ClientRectangle);

            this.Region = new Region(gp);
            gp.Dispose();
            // The region changes with every size change, so the control repaints at the new size.
            this.Invalidate();
        }

        /// <summary>
        /// функция округления масштаба внешнего диаметра до целого (не меньше 1)
        /// </summary>
        /// <param name="pre_scale"></param>
        /// <returns></returns>
        private int roundy(double pre_scale)
        {
            // Values up to 1.75 give 1. Above that, the fraction rounds up only when it exceeds
            // 0.75: 2.7 gives 2, and 2.8 gives 3.
            if (pre_scale <= 1.75)
                return 1;
            else
            {
                double y = pre_scale - (int)pre_scale;
                if (y > 0.75)
                    return ((int)pre_scale + 1);
                else
                    return (int)(pre_scale);

            }
        }

        /// <summary>
        /// Событие изменения формы (перерисовка)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void OnRes_Form(object sender, EventArgs e)
        {

            // Only the outer circle recomputes the shared layout, by fitting its diameter to the
            // client height. For example, height 600 and d_ext 250 give pre_scale 2.4, scale 2,
            // diameter_ext 500 and cent_top 250.
            if (this.GetType().Name == "CircExt")
            {
                //задаем масшабирование внешнего диаметра
                //1. отношение доспупной высоты на форме к внешнему диаметру
                double pre_scale = (double)thisform.ClientSize.Height / (double)(log_d.d_ext);
                //округляем масштабирование до целого
                thisform.scale = roundy(pre_scale);
                //задаем внешний диаметр - с учетом масштабирования
                thisform.diameter_ext = log_d.d_ext * (int)thisform.scale;
                //задаем центральную точку элипсов
                thisform.cent_top = thisform.diameter_ext / 2;
                // The horizontal centre is the width left over beside panel1 divided by 2.5, e.g.
                // (1012 - 242) / 2.5 = 308.
                thisform.cent_left = (int)((thisform.ClientSize.Width - thisform.panel1.Width) / 2.5);
            }
            // Every circle derives its pixel size from the outer one: ExtScale 0.8 with
            // diameter_ext 500 gives 400. The line offset is then rescaled through its stored
            // fraction.
            diameter_ = (int)Math.Round((thisform.diameter_ext * ExtScale), 0);
            line_from_center = (int)(koef_line_from_center * diameter_);
            //задаем размер контрола
            ClientSize = new Size(diameter_, diameter_);
            //элемент выстраивается по центру
            Left = thisform.cent_left - (int)Math.Round(((Width) / (double)2), 0);
            // Width serves for both offsets because the control is square. The form's diameter
            // field filled next is chosen by exact type name, so these strings must match the
            // subclass names.
            Top = thisform.cent_top - (int)Math.Round(((Width) / (double)2), 0);
            //присваивание переменных, в зависимости от типа контров - какие диаметры в них передает
            if (this.GetType().Name == "CircMain")
                thisform.diameter_main = diameter_;
            else if (this.GetType().Name == "CircZabolon_Alt" || this.GetType().Name == "CircZabolon_Ctrl")
                thisform.diameter_zabolon = diameter_;
            else if (this.GetType().Name == "CircNuclear_Alt" || this.GetType().Name == "CircNuclear_Ctrl")
                thisform.diameter_nuclear = diameter_;

        }

        /// <summary>
        /// Перетаскивание контролов (и изменение размера) нажатием левой кнопки мышки (получение координат точки)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lbl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag or a resize. Other buttons leave both flags
            // unchanged.
            if (e.Button == MouseButtons.Left)
            {
                clickOffsetX = e.X;
                clickOffsetY = e.Y;

                // r is half the sender's width. A press counts as on the rim when its distance
                // from the centre plus 5 exceeds r: with r = 100, a press at (196, 100) gives 96 +
                // 5 > 100, so resizing starts.
                int r = ((Control)sender).Width / 2;
                int XX = e.X - r;
                int YY = e.Y - r;
                if (Math.Sqrt(XX * XX + YY * YY) + 5 > r)
                                    
                {
                    isResizing = true;
                }
                else
                {
                    // Проверка границ для зоны пиления
                    if (this.GetType().Name == "CircZabolon_Ctrl")
                    {
                        clickOffsetX = e.X;
                        clickOffsetY = e.Y;

                        // Inside the rim, only CircZabolon_Ctrl can start a drag, and only within
                        // 3 px either side of one of the two lines at diameter_/2 ±
                        // line_from_center. A press anywhere else sets no flag.
                        if (e.X < (this.diameter_ / 2 - this.line_from_center + 3) && e.X > (this.diameter_ / 2 - this.line_from_center - 3) ||
                            e.X < (this.diameter_ / 2 + this.line_from_center + 3) && e.X > (this.diameter_ / 2 + this.line_from_center - 3))
                        {
                            isDragging = true;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Перетаскивание контролов (и изменение размера) нажатием левой кнопки мышки (отпускание мыши)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void lbl_MouseUp(object sender, MouseEventArgs e)
        {
            // Clearing both flags ends any drag or resize. The handler reads neither argument, so
            // it also works when called with nulls.
            isDragging = false;
            isResizing = false;
        }

        /// <summary>
        /// Перетаскивание контролов (и изменение размера) нажатием левой кнопки мышки (передвижение мыши)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void lbl_MouseMove(object sender, MouseEventArgs e)
        {
            // line_from_center becomes the distance from the centre to the pointer: diameter_ 400
            // and e.X 150 give 200 - 150 = 50. A pointer right of centre gives a negative value,
            // which still draws the same symmetric pair of lines.
            if (isDragging)
            {
                // Вычисляем расстояние линии от центра по положению мыши
                line_from_center = (int)Math.Round(diameter_ / (double)2,0) - e.X;
                 
                // Storing the fraction lets a later resize or form resize keep the lines at the
                // same relative place.
                koef_line_from_center = (double)line_from_center/(double)diameter_;

                // Перерисовываем контрол
                Invalidate();
            }
            else if (isResizing)
            {
                // The new diameter is twice the pointer's distance from the centre: width 400 with
                // the pointer at (350, 200) gives x = 150, y = 0 and diameter 300.
                int x = e.X - Width / 2;
                int y = e.Y - Width / 2;
                diameter_ = Convert.ToInt32(2 * Math.Sqrt(x * x + y * y));

                // The zabolon circle is held between the nuclear and main pixel diameters. When
                // clamped, it copies the neighbour's log_d value, so the stored diameter equals
                // that neighbour's exactly instead of a rounded pixel conversion.
                if (this.GetType().Name.Substring(0,11) == "CircZabolon")
                {
                    if (diameter_ > thisform.diameter_main)
                    {
                        diameter_ = thisform.diameter_main;
                        DiameterMm = log_d.d_main;
                        log_d.d_zabolon = log_d.d_main;
                    }
                    else if (diameter_ < thisform.diameter_nuclear)
                    {
                        diameter_ = thisform.diameter_nuclear;
                        DiameterMm = log_d.d_nuclear;
                        log_d.d_zabolon = log_d.d_nuclear;
                    }
                    else
                    {
                        // Pixels are converted back to log_d units through the form's scale: 300
                        // px at scale 2 gives 150.
                        DiameterMm = (int)Math.Round((diameter_ / thisform.scale), 0);
                        log_d.d_zabolon = DiameterMm;
                    }
                    // Publishing the pixel diameter makes it the upper bound the nuclear circle
                    // clamps against.
                    thisform.diameter_zabolon = diameter_;
                }
                else if (this.GetType().Name.Substring(0, 11) == "CircNuclear")
                {
                    // The nuclear circle can grow only up to the zabolon circle's current pixel
                    // diameter.
                    if (diameter_ > thisform.diameter_zabolon)
                    {
                        diameter_ = thisform.diameter_zabolon;
                        DiameterMm = log_d.d_zabolon;
                        log_d.d_nuclear = log_d.d_zabolon;
                    }
                    else if (diameter_ < 0 )
                    {
                        diameter_ = 0;
                        DiameterMm = 0;
                        log_d.d_nuclear = 0;
                    }
                    else
                    {
                        DiameterMm = (int)Math.Round((diameter_ / thisform.scale), 0);
                        log_d.d_nuclear = DiameterMm;
                    }
                    // Publishing the pixel diameter makes it the lower bound the zabolon circle
                    // clamps against.
                    thisform.diameter_nuclear = diameter_;
                }

                // Setting the size fires OnResize, which rebuilds the elliptic region. The
                // position is then recentred on the form's shared centre.
                Width = diameter_;
                Height = Width;
                Top = thisform.cent_top - (int)Math.Round((Height / (double)2), 0);
                Left = thisform.cent_left - (int)Math.Round((Width / (double)2), 0);

                // The lines keep their fraction of the new diameter.
                line_from_center = (int)Math.Round(koef_line_from_center * diameter_, 0);
                
                // ExtScale is recomputed so the next form resize reproduces this diameter:
                // DiameterMm 150 at scale 2 with diameter_ext 500 gives 0.6.
                ExtScale = ((double)DiameterMm * thisform.scale) /  thisform.diameter_ext;
            }
            else
            {
                // While no button is held, a pointer within 3 px of the rim gets a resize cursor
                // chosen by the angle acos((x - w) / w). That angle is 0 at the right edge, about
                // 1.57 at the middle and about 3.14 at the left edge.
                int radius = Width / 2;
                int x = e.X - radius;
                int y = e.Y - radius;
                if (Math.Sqrt(x * x + y * y) + 3 > radius)
                {
                    double w = Width / 2;
                    double ang = 0;
                    if (e.Y < w)
                    {
                        
                        if (e.X < w)
                        {
                            // (1 - e.X / w) * (-1) equals (e.X - w) / w, so both branches compute
                            // the same angle.
                            ang = Math.Acos((1 - e.X / w) * (-1));
                        }
                        else if (e.X >= w)
                        {
                            ang = Math.Acos((e.X-w) / w);
                        } 

                        // Thresholds lie at about 30, 60, 120 and 150 degrees. In the upper half,
                        // the upper-left arc shows NWSE and the upper-right arc NESW: w = 100 with
                        // e.X = 150 gives acos(0.5) ≈ 1.047 and SizeNESW.
                        if ((ang > 2.61) || (ang < 0.52))
                            Cursor = Cursors.SizeWE;
                        else if ((ang <= 2.61 && ang > 2.09))
                            Cursor = Cursors.SizeNWSE;
                        else if ((ang <= 2.09 && ang > 1.047))
                            Cursor = Cursors.SizeNS;
                        else if ((ang <= 1.047 && ang >= 0.52))
                            Cursor = Cursors.SizeNESW;
                    }
                        
                    else
                    {
                        if (e.X < w)
                        {
                            ang = Math.Acos((1 - e.X / w) * (-1));
                        }
                        else if (e.X >= w)
                        {
                            ang = Math.Acos((e.X - w) / w);
                        }

                        // In the lower half the diagonal cursors are swapped, so each matches the
                        // direction from the centre to the pointer.
                        if ((ang > 2.61) || (ang < 0.52))
                            Cursor = Cursors.SizeWE;
                        else if ((ang <= 2.61 && ang > 2.09))
                            Cursor = Cursors.SizeNESW;
                        else if ((ang <= 2.09 && ang > 1.047))
                            Cursor = Cursors.SizeNS;
                        else if ((ang <= 1.047 && ang >= 0.52))
                            Cursor = Cursors.SizeNWSE;
                    }
                    
                }
                else 
                {
                    // Away from the rim, CircZabolon_Ctrl shows a horizontal resize cursor over
                    // either line within the same 3 px band lbl_MouseDown uses to start a drag.
                    if (this.GetType().Name == "CircZabolon_Ctrl")
                    {                        
                        if (e.X < (this.diameter_ / 2 - this.line_from_center + 3) && e.X > (this.diameter_ / 2 - this.line_from_center - 3) ||
                            e.X < (this.diameter_ / 2 + this.line_from_center + 3) && e.X > (this.diameter_ / 2 + this.line_from_center - 3))
                        {                            
                            this.Cursor = Cursors.SizeWE;                            
                        }

                        else
                        {
                            this.Cursor = Cursors.Arrow;
                        }

                    }
                    else
                    {
                        this.Cursor = Cursors.Arrow;
                    }
                }

            }
        }
    }

    //----Контрол считывания и вывода Внешнего диаметра-----
    public class CircExt : Circ_
    {
        int clickOffsetX;
        int clickOffsetY;

        /// <summary>
        /// The outline is inset by 1 px so the antialiased stroke stays inside the elliptic region.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen pen = new Pen(Color.Gray, 1);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(pen, new Rectangle(1, 1, Width - 2, Height - 2));
            pen.Dispose();
        }
        bool isDragging = false;
        /// <summary>
        /// ExtScale 1 makes this circle exactly diameter_ext. The OnRes_Form call here sets the
        /// form's scale, diameter_ext and centre before any other circle is built.
        /// </summary>
        public CircExt(DrawingShapes frm, log_describe l_d) : base(frm, l_d)
        {
            ExtScale = 1;
            OnRes_Form(this, null);
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this, "Зона 'сбега' бревна - между основным диаметром и комелем");
        }
    }

    //----Контрол считывания и вывода Основного диаметра-----
    public class CircMain : Circ_
    {

        /// <summary>
        /// Draws the outline and then fills the same ellipse with a hatched pattern.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen pen = new Pen(Color.Gray, 1);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            e.Graphics.DrawEllipse(pen, new Rectangle(1, 1, Width - 2, Height - 2));
            HatchBrush hb = new HatchBrush(HatchStyle.Percent90, Color.LightYellow, Color.Gray);

            e.Graphics.FillEllipse(hb, new Rectangle(1, 1, Width - 2, Height - 2));
            hb.Dispose();
            pen.Dispose();
        }
        public CircMain(DrawingShapes frm, log_describe l_d) : base(frm, l_d)
        {

            // ExtScale depends on the scale and diameter_ext that the CircExt constructor has set:
            // d_main 200 at scale 2 with diameter_ext 500 gives 0.8.
            ExtScale = ((double)log_d.d_main * thisform.scale) / thisform.diameter_ext;
            OnRes_Form(this, null);
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this, "Заболонная зона");

        }
    }

    //----Контрол считывания и вывода Диаметра пиления-рейки-----
    public class CircZabolon : Circ_
    {
        public CircZabolon(DrawingShapes frm, log_describe l_d) : base(frm, l_d)
        {
            // ExtScale is relative to the outer circle, as for CircMain, using the zabolon
            // diameter from log_d.
            ExtScale = ((double)log_d.d_zabolon * thisform.scale) / thisform.diameter_ext;
            OnRes_Form(this, null);
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this, "Зона пиления");

            // The lines start a third of the diameter apart on each side: diameter_ 300 gives 150
            // - 100 = 50, lines at x = 100 and 200, and a fraction of about 0.167.
            line_from_center = (diameter_ / 2 - diameter_ / 3);
            koef_line_from_center = (double)line_from_center / (double)diameter_;

            // Only zabolon and nuclear circles subscribe to the mouse handlers, so the outer and
            // main circles cannot be dragged or resized.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseUp);
        }

        /// <summary>
        /// The same pen draws the gray outline and is then recoloured green and dotted for the two
        /// lines.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen pen = new Pen(Color.Gray, 1);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(pen, new Rectangle(1, 1, Width - 2, Height - 2));
            pen.Color = Color.Green;
            pen.DashStyle = DashStyle.Dot;
            e.Graphics.FillEllipse(Brushes.LightGoldenrodYellow, new Rectangle(1, 1, Width - 2, Height - 2));
            if (Visible_Lines)
            {
                // Each line runs the full height at diameter_/2 ∓ line_from_center, the same
                // positions the mouse handlers hit-test.
                e.Graphics.DrawLine(pen, (this.diameter_ / 2 - this.line_from_center), 0, (this.diameter_ / 2 - this.line_from_center), Height);
                e.Graphics.DrawLine(pen, (this.diameter_ / 2 + this.line_from_center), 0, (this.diameter_ / 2 + this.line_from_center), Height);
            }
            pen.Dispose();
        }
    }

    //----Контрол считывания и вывода Диаметра сердцевины-----
    public class CircNuclear : Circ_
    {
        public CircNuclear(DrawingShapes frm, log_describe l_d) : base(frm, l_d)
        {
            // ExtScale is relative to the outer circle. It is 0 when log_d.d_nuclear is 0, which
            // gives a zero-size control.
            ExtScale = ((double)log_d.d_nuclear * thisform.scale) / thisform.diameter_ext;
            OnRes_Form(this, null);
            
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this, "Сердцевина");

            // The mouse wiring matches CircZabolon, so the nuclear circle can be resized between 0
            // and the zabolon diameter.
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbl_MouseUp);
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen pen = new Pen(Color.Gray, 1);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.DrawEllipse(pen, new Rectangle(1, 1, Width - 2, Height - 2));
            pen.Dispose();

            HatchBrush hb = new HatchBrush(HatchStyle.Percent90, Color.LightYellow, Color.Gray);

            e.Graphics.FillEllipse(hb, new Rectangle(1, 1, Width - 2, Height - 2));
            hb.Dispose();
        }
    }
}
