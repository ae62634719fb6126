using System.Drawing;

namespace SelviNix.Controls
{
    /// <summary>
    /// Элемент ComboBoxEx: картинка слева и текст.
    /// </summary>
    public class CboItem
    {
        public Image Image;
        public string Text;
    }
}
