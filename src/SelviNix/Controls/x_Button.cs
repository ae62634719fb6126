/*
 * Flat button that can work as a toggle: each click flips a checked flag, and when Checkable is
 * on, the border is 2 pixels while checked and 1 otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace SelviNix.Controls
{
    public class x_Button : Button
    {
        //Вспомогательное поле
        private bool fld_checked;
        private bool fld_checkable;
        //Объявляеи свойства 
        [Description("Кнопка нажата? - да/нет"), Browsable(true)]
        public bool Checked
        {
            set
            {
                fld_checked = value;
                // Assigning Checked refreshes the border at once through OnCheckedChange.
                OnCheckedChange();
            }
            get
            {
                return fld_checked;
            }
        }
        [Description("Работает как checkbox"), Browsable(true)]
        public bool Checkable
        {
            set
            {
                // Changing this alone does not redraw the border; the new width appears on the
                // next click or Checked assignment.
                fld_checkable = value;
    
            }
            get
            {
                return fld_checkable;
            }
        }
        //Конструктор
        public x_Button()
        {
            //По умолчанию кнопка не нажата 
            fld_checked = false;
           
            //Запрещаем системой рисовать рамочки
            SetStyle(ControlStyles.Selectable, false);
            // Clearing Selectable keeps the button from taking focus, and the flat style lets
            // FlatAppearance set the border width and pressed colour.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.MouseDownBackColor = SystemColors.ControlDark;
            FlatAppearance.BorderSize = 1;
        }

        // Поведение кнопки типа CheckBox
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The flag flips on every click even when Checkable is off, so Checked still changes
            // and only the border is left as it was.
            fld_checked = !fld_checked;
            if(fld_checkable)
            {
             if (fld_checked)
            {
                FlatAppearance.BorderSize = 2;
            }
            else
            {
                FlatAppearance.BorderSize = 1;
            }
            }
            
        }
        protected void OnCheckedChange()
        {
            if(fld_checkable)
            {
             if (fld_checked)
            {
                FlatAppearance.BorderSize = 2;
            }
            else
            {
                FlatAppearance.BorderSize = 1;
            }
            }
            
        }
    }
}
