using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelviNix.Controls
{
    /// <summary>
    /// Panel button that darkens itself while the mouse moves over it and returns to the unselected
    /// brush when the mouse leaves.
    /// </summary>
    public class x_PanelButton : Control
    {
        //Вспомогательные поля
        private SolidBrush f_brushCurrent;
        private SolidBrush f_brushUnselect = 
            new SolidBrush(Color.FromArgb(230, SystemColors.Control.R, SystemColors.Control.G, SystemColors.Control.B));
        private SolidBrush f_brushSelect =
            new SolidBrush(Color.FromArgb(230, SystemColors.ActiveCaption.R, SystemColors.ActiveCaption.G,SystemColors.ActiveCaption.B));
        private SolidBrush f_brushMove =
            new SolidBrush(Color.FromArgb(30, Color.Black.R,Color.Black.G,Color.Black.B));
        private Graphics f_graf;
        private Pen f_penBlack = new Pen(Brushes.Black, 1);
        private Pen f_penWhite = new Pen(Brushes.White, 1);
        private Point f_pTopLeft;
        private Point f_pBottomLeft;
        private Point f_pBottomRight;
        private Point f_pTopRight;
        private PointF f_pText;
        /// <summary>
        /// Set by mouse move and cleared on leave; OnPaint fills the hover rectangle only while it
        /// is true.
        /// </summary>
        private bool onMove;
        
        //Конструкторы
        public x_PanelButton()
        {
            //Создание кисти по умолчанию при создании компонента.
            f_brushCurrent = f_brushUnselect;
          
        }
        //------------------------------------------------
        //Общие методы 
        //Переопределяем событие - срабатывание при изменении размеров компонента
        protected override void OnResize(EventArgs e)
        {
            //Обязательно вызываем родительский метод
            base.OnResize(e);

            //Инициализация графического объекта
            if (f_graf != null) f_graf.Dispose();
            f_graf = CreateGraphics();

          //Вычисление координат точек прямоугольника компонента
            //Ограничивающая рамка компонента
            f_pTopLeft = new Point(0, 0);
            // Corner points use Width - 1 and Height - 1 because the last pixel column and row lie
            // inside the control; a 100x30 control has its bottom-right corner at (99, 29).
            f_pBottomLeft = new Point(0, Height - 1);
            f_pBottomRight = new Point(Width - 1, Height - 1);
            f_pTopRight = new Point(Width - 1, 0);
            //Центровка текста
            RecalcTextLocation();
        }
        //Переопределяем событие - срабатывание при переносе компонента
        protected override void OnLocationChanged(EventArgs e)
        {
            //По аналогии с OnResize
            base.OnLocationChanged(e);
          
        }
        //Переопределяем событие - срабатывание при перерисовке компонента
        protected override void OnPaint(PaintEventArgs e)
        {
            //Срабатывание при MouseMove или MousLeave
            if (onMove)
            {
                // Drawing goes through the Graphics created in OnResize rather than e.Graphics, so
                // it relies on OnResize having run before the first paint with onMove set.
                f_graf.FillRectangle(f_brushCurrent, 0, 0, Width, Height);
                f_graf.DrawRectangle(f_penBlack, 0, 0, Width-1, Height-1);
            
            }
            //Вызываем родительский метод
            base.OnPaint(e);
        }
        protected void RecalcTextLocation()
        {

        }
        //------------------------------------------------
        //События
        //Пользовательский метод - по реакции на сообщение Windows -  одинарный щелчок мыши
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            //Вызываем перерисовку кнопки при движении мыши
            onMove = true;
            OnMove();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            //Вызываем перерисовку кнопки при уходе мыши из области
            onMove = false;
            OnLeave();
            
        }
        protected void OnMove()
        {
            // Repaint only on the first move over the control, so continuous mouse movement does
            // not invalidate on every event.
            if(f_brushCurrent!=f_brushMove)
            {
                f_brushCurrent = f_brushMove;
                Invalidate();
               
            }
        }

        protected void OnLeave()
         {
            // Always invalidates, clearing the hover shade even if the brush was already
            // unselected.
            f_brushCurrent = f_brushUnselect;
            Invalidate();
           
        }
       
        protected void OnCheckedChange()
        {

        }
        private void InitializeComponent()
        {
            SuspendLayout();
            //x_PanelButton
            BackColor = SystemColors.ActiveCaption;
            ResumeLayout(false);
        }
    }
}
