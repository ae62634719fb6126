/*
 * Reports whether a drawing is open in Tekla Structures. It returns false when there is no model
 * connection or no active drawing, and true otherwise.
 */
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace x_Tekla
{
    /// <summary>
    /// Контейнер для небольших не связанных друг с другом
    /// статических методов
    /// </summary>
    public static class Static
    {
        public static bool IsDrawing()
        {
            var model = new Model();
            // The model connection is checked first, so the drawing handler is only queried while
            // Tekla Structures is connected.
            if (!model.GetConnectionStatus())
                return false;
            var drawingHandler = new DrawingHandler();
            var drw = drawingHandler.GetActiveDrawing();
            if (drw == null)
                return false;
            else
                return true;
        }
    }
}
