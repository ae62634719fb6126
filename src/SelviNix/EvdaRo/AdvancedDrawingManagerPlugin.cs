/*
 * Entry point for the drawing manager. Run lets only one session start, prepares the global model
 * state and can show the form.
 */
using SelviNix.EvdaRo.AdvancedDrawingManager;
using Tekla.Structures.Model;

namespace SelviNix.EvdaRo
{
    /// <summary>
    /// Данные для плагина перенумерации чертежей
    /// Собственно сам класс плагина
    /// </summary>
    public class AdvancedDrawingManagerPlugin
    {
        public AdvancedDrawingManagerPlugin()
        {
        }

        public bool Run(bool aWithForm = true)
        {
            // A second call while a session is active returns true without showing another form.
            if (ADMGlobal.IsRunning)
                return true;
            ADMGlobal.IsRunning = true;
            ADMGlobal.InitTeklaModel(new Model());
            ADMGlobal.Init();
            if (aWithForm)
            {
                AdvancedDrawingManagerForm f = new AdvancedDrawingManagerForm();
                // Show is non-modal, so Run returns while the form stays open. The form's close
                // handler clears IsRunning.
                f.Show();
            }
            return true;
        }
    }
}
