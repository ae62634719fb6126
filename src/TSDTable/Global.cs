/*
 * Supplies one lazily created GDI+ Graphics, backed by a 10000×1000 bitmap. Cell.SetupTextHeight
 * uses it only to measure strings. The private constructor prevents instances.
 */
using Tekla.Structures.Drawing;
using System.Drawing;
using Tekla.Structures.Geometry3d;

namespace TSDTable
{
    public class Global
    {
        protected static Graphics _Graphics;
        protected static Bitmap _bitmap;
        public static Graphics Graphics 
        { 
            get 
            { 
                // Creation happens on the first access. After that, the same Graphics is returned
                // to every caller.
                if (_Graphics == null)
                {
                    Bitmap bitmap = new Bitmap(10000, 1000);
                    _Graphics = Graphics.FromImage(bitmap); 
                }
                return _Graphics;
            } 
        }

        private Global()
        {
        }
    }
}
