// Stand-in for the host CAD system's API (Tekla.Structures.Model): only what src/ calls.
namespace Tekla.Structures.Model
{
    public class Model
    {
        public bool GetConnectionStatus()
        {
            return false;
        }
    }
}
