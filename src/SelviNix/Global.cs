/*
 * Static access point for the program's drawing settings and a shared WeldRunner: each property
 * reads Properties.Settings.Default, and each setter writes the value and saves the settings at
 * once, so changes persist without a separate save call. Enum settings are stored as integers and
 * cast both ways. The runner is created on the first read of Runner and reused after that.
 */
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;

namespace SelviNix
{
    public class Global
    {
        static WeldRunner _Runner;
        /// <summary>
        /// Private constructor: members are reached only through the class, never through an
        /// instance.
        /// </summary>
        private Global() { }
        
        
        public static double Scale
        {
            get
            {
                return Properties.Settings.Default.Scale;
            }
            set
            {
                Properties.Settings.Default.Scale = value;
                Properties.Settings.Default.Save();
            }
        }
        public static RenderingType Rendering
        {
            get
            {
                // The stored integer is cast without a range check, so a value outside
                // RenderingType comes back as an unnamed enum value.
                return (RenderingType)Properties.Settings.Default.RenderingType;
            }
            set
            {
                Properties.Settings.Default.RenderingType = (int)value;
                Properties.Settings.Default.Save();
            }
        }
        public static WeldLineType WeldLine
        {
            get
            {
                return (WeldLineType)Properties.Settings.Default.WeldLineType;
            }
            set
            {
                Properties.Settings.Default.WeldLineType = (int)value;
                Properties.Settings.Default.Save();
            }
        }
        public static double WeldHeight
        {
            get
            {
                return Properties.Settings.Default.WeldHeight;
            }
            set
            {
                Properties.Settings.Default.WeldHeight = value;
                Properties.Settings.Default.Save();
            }
        }

        public static double WeldStep
        {
            get
            {
                return Properties.Settings.Default.WeldStep;
            }
            set
            {
                Properties.Settings.Default.WeldStep = value;
                Properties.Settings.Default.Save();
            }
        }

        public static bool UseDrawingScale
        {
            get
            {
                return Properties.Settings.Default.UseDrawingScale;
            }
            set
            {
                Properties.Settings.Default.UseDrawingScale = value;
                Properties.Settings.Default.Save();
            }
        }

        public static WeldRunner Runner
        {
            get
            {
                if (_Runner == null)
                {
                    _Runner = new WeldRunner();

                }
                return _Runner;

            }
        }
        public static bool IsExistsRelatedSymbols()
        {
            // Checks _Runner directly rather than Runner, so if the runner was never requested
            // this returns false without creating one.
            if (_Runner != null)
                return _Runner.IsExistsRelatedSym();
            else
                return  false;

        }
        public static void LoadAssembly()
        { 
        }

        public static void ShowError(string message)
        {
            // The caption comes from MessageErr.Ошибка.Get(), and the box has a single OK button
            // and the error icon.
            System.Windows.Forms.MessageBox.Show(message, MessageErr.Ошибка.Get(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
}
