using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using SelviNix.Controls;
using SelviNix.EvdaRo;
using SelviNix.EvdaRo.AdvancedDrawingManager;
using SelviNix.EvdaRo.RenumDrawings;

namespace SelviNix
{
    /// <summary>
    /// Запуск инструментов из командной строки: первый аргумент - имя инструмента.
    /// </summary>
    static class Program
    {
        static readonly string[] Verbs =
        {
            "controls                      пример элементов управления",
            "renum                         нумератор чертежей",
            "adm                           менеджер чертежей",
        };

        [STAThread]
        static int Main(string[] args)
        {
            Language.Init();
            KeepSettings(Properties.Settings.Default);
            KeepSettings(RDS.Default);
            switch (args.Length > 0 ? args[0] : "")
            {
                case "controls":
                    Application.Run(ControlsForm());
                    return 0;
                case "renum":
                    RenumDrawingComponent rdc = new RenumDrawingComponent() { Dock = DockStyle.Fill };
                    if (!new RenumDrawingsPluginSetup().Setup(rdc)) return 1;
                    Form form = new Form() { Text = "Нумератор чертежей", Size = new Size(640, 500) };
                    form.Controls.Add(rdc);
                    Application.Run(form);
                    return 0;
                case "adm":
                    ADMRun.Run();
                    return 0;
                default:
                    Console.WriteLine("SelviNix <verb> [arguments]");
                    foreach (string verb in Verbs)
                        Console.WriteLine("  " + verb);
                    return 1;
            }
        }

        /// <summary>
        /// Mono сохраняет не изменённые настройки пустыми значениями: все настройки помечаются
        /// изменёнными, чтобы Save записал их текущие значения.
        /// </summary>
        static void KeepSettings(ApplicationSettingsBase settings)
        {
            foreach (SettingsProperty property in settings.Properties)
                settings[property.Name] = settings[property.Name];
        }

        /// <summary>
        /// Окно-пример: x_PanelButton, x_Button с фиксацией и ComboBoxEx с картинками.
        /// </summary>
        static Form ControlsForm()
        {
            Form form = new Form() { Text = "SelviNix.Controls", ClientSize = new Size(260, 150) };
            form.Controls.Add(new x_PanelButton() { Bounds = new Rectangle(10, 10, 240, 40) });
            form.Controls.Add(new x_Button() { Text = "x_Button", Checkable = true, Bounds = new Rectangle(10, 60, 110, 30) });
            ComboBoxEx combo = new ComboBoxEx() { Bounds = new Rectangle(10, 100, 240, 24), DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add(new CboItem() { Image = new Bitmap(16, 16), Text = "CboItem 1" });
            combo.Items.Add(new CboItem() { Text = "CboItem 2" });
            combo.SelectedIndex = 0;
            form.Controls.Add(combo);
            return form;
        }
    }
}
