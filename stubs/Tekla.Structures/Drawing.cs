// Stand-in for the host CAD system's API (Tekla.Structures.Drawing): only what src/ calls.
namespace Tekla.Structures.Drawing
{
    public class DrawingHandler
    {
        public bool GetConnectionStatus()
        {
            return false;
        }
    }
}
