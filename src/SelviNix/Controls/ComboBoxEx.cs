/*
 * Combo box that draws its own list entries: CboItem entries get an optional image at the left
 * with their text beside it, while any other item is left to the base drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelviNix.Controls 
{ 
    class ComboBoxEx : ComboBox 
    {
        public ComboBoxEx() 
        {
            // Fixed owner-draw mode makes the control call OnDrawItem for every entry, each with
            // the same height.
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        }
        protected override void OnDrawItem(DrawItemEventArgs  e )
        {
            // Index is -1 when there is no entry to draw, such as an empty selection.
            if(e.Index<0||e.Index>=Items.Count)
            {
                base.OnDrawItem(e);
                return;
            }
             
            CboItem item = Items[e.Index] as CboItem ;
              
            if(item == null)
            {
                base.OnDrawItem(e);
                return;
            }
            Graphics grf = e.Graphics ;
             //Создаем собственную процедуру рисовани 
			 e.DrawBackground();
             if(item.Image!=null)
		     {
			 // The image keeps its own width but is stretched to the row height, and the text
			 // starts 5 pixels after it.
			 grf.DrawImage(item.Image,e.Bounds.X,e.Bounds.Y,item.Image.Width,e.Bounds.Height);
              grf.DrawString(item.Text, e.Font,Brushes.Black, 
              new RectangleF(item.Image.Width + 5, e.Bounds.Y, e.Bounds.Width - item.Image.Width - 5, e.Bounds.Height));
             }
            else
            { 
                grf.DrawString(item.Text, e.Font,Brushes.Black, 
              new RectangleF(5, e.Bounds.Y, e.Bounds.Width - 5, e.Bounds.Height));

              
            }
			//Оставляем, на всякий случай, вывод по умолчанию
			base.OnDrawItem(e);


        }
    }
}
