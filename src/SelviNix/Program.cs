/*
 * Picks a tool by the first command-line argument and runs it, returning 0, or 1 when a tool's
 * setup or load fails or the verb is unknown. Main first sets up the language and marks all
 * settings of both stores as changed, then calls Start. An unknown enum name or setting name
 * throws UsageException, which Main turns into the printed verb list. Verbs given too few
 * arguments miss their guarded case and also end in Usage. The long-running autoweld and
 * clearwelds tools run on a BackgroundWorker while this thread pumps messages.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using SelviNix.Controls;
using SelviNix.EvdaRo;
using SelviNix.EvdaRo.DrawWeldPlugins.Utilities;
using SelviNix.EvdaRo.DrawWeldSection;
using SelviNix.EvdaRo.AdvancedDrawingManager;
using SelviNix.EvdaRo.RenumDrawings;
using x_AutoWelding;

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
            "modelplugin <name>            запуск плагина модели макросом",
            "drawingplugin <name>          запуск плагина чертежа макросом",
            "weld <WeldAction> [<WeldLineType>] [flip|delete]   знаки шва по линии, окружности, дуге; обрыв (waLBT1, waLBT2);",
            "                              flip/delete - повернуть/удалить знаки последнего прохода",
            "weldtext <текст> <True|False> <высота>   текст (в рамке) в указанных точках",
            "weldsection <DrawWeldSectionType>    разрез сварного шва",
            "table                         таблица HTML из буфера обмена (Windows)",
            "table2p                       то же, по ширине между двумя точками",
            "text <шрифт> <стиль> <цвет> <размер> <интервал> [scaled]   текст из буфера обмена (Windows)",
            "autoweld [<настройка>=<значение> ...]   сварка в видах открытого чертежа (без чертежа - в модели)",
            "clearwelds                    удалить сварку из видов открытого чертежа",
            "adm                           менеджер чертежей",
        };

        /// <summary>
        /// Windows Forms windows and clipboard access, which table and text use, need a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Language.Init();
            KeepSettings(Properties.Settings.Default);
            KeepSettings(RDS.Default);
            try
            {
                return Start(args);
            }
            catch (UsageException)
            {
                return Usage();
            }
        }

        /// <summary>
        /// Неизвестное имя в аргументах: вместо работы печатается список команд.
        /// </summary>
        class UsageException : Exception { }

        static int Usage()
        {
            Console.WriteLine("SelviNix <verb> [arguments]");
            foreach (string verb in Verbs)
                Console.WriteLine("  " + verb);
            return 1;
        }

        /// <summary>
        /// Значение перечисления по его имени (не по числу); иное слово - UsageException.
        /// </summary>
        static object Named(Type type, string word)
        {
            // IsDefined with a string looks up names only and is case-sensitive. So "1" or a name
            // in the wrong case is rejected even when a value of 1 exists.
            if (!Enum.IsDefined(type, word)) throw new UsageException();
            return Enum.Parse(type, word);
        }

        static int Start(string[] args)
        {
            // With no arguments the switch gets "", which reaches default and prints the usage.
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
                case "modelplugin" when args.Length > 1:
                    RunMacro.ModelPlugin(args[1]);
                    return 0;
                case "drawingplugin" when args.Length > 1:
                    RunMacro.DrawingPlugin(args[1]);
                    return 0;
                case "weld" when args.Length > 1:
                    string last = args[args.Length - 1];
                    // A trailing flip or delete counts only after the action. "weld waLBT1 <line>
                    // flip" has four arguments, so it sets the line type from args[2] and then
                    // flips. "weld waLBT1 flip" leaves the stored line type as it is.
                    string pass = args.Length > 2 && (last == "flip" || last == "delete") ? last : null;
                    WeldAction action = (WeldAction)Named(typeof(WeldAction), args[1]);
                    // Global.WeldLine must be set before WeldSettings runs, because WeldSettings
                    // copies it into the properties passed on.
                    if (args.Length > (pass == null ? 2 : 3)) Global.WeldLine = (WeldLineType)Named(typeof(WeldLineType), args[2]);
                    Global.Runner.Run(action, WeldSettings());
                    // The second pass acts only when symbols from the previous pass exist;
                    // otherwise it is skipped without a message.
                    if (pass != null && Global.IsExistsRelatedSymbols())
                    {
                        if (pass == "flip") Global.Runner.CorrectRelatedSym(WeldSettings(), true);
                        else Global.Runner.DeleteRealtedSym();
                    }
                    return 0;
                case "weldtext" when args.Length > 3:
                    // Example: "weldtext ABC True 2.5" places ABC in a frame with height 2.5. The
                    // height uses the invariant culture, so the decimal separator is a dot.
                    Global.Runner.InsertText(args[1], bool.Parse(args[2]), double.Parse(args[3], CultureInfo.InvariantCulture));
                    return 0;
                case "weldsection" when args.Length > 1:
                    new DrawWeldSection().Run((DrawWeldSectionType)Named(typeof(DrawWeldSectionType), args[1]), WeldSettings());
                    return 0;
                case "table":
                case "table2p":
                    TSDTable.TSDTable table = new TSDTable.TSDTable();
                    if (!table.LoadFromClipboard()) return 1;
                    // Both verbs share the clipboard load, and args[0] alone picks between plain
                    // and two-point placement.
                    if (args[0] == "table") table.DrawInDrawing();
                    else table.DrawInDrawingBy2Point();
                    return 0;
                case "text" when args.Length > 5:
                    // The arguments after text are font, then style and colour as integers, then
                    // size and interval with a dot decimal. A seventh argument equal to scaled
                    // sets the second flag of Run.
                    new TSDTable.TextOut(args[1], int.Parse(args[2]), int.Parse(args[3]), float.Parse(args[4], CultureInfo.InvariantCulture),
                        float.Parse(args[5], CultureInfo.InvariantCulture)).Run(true, args.Length > 6 && args[6] == "scaled");
                    return 0;
                case "autoweld":
                    for (int i = 1; i < args.Length; i++)
                    {
                        // Each argument must be exactly name=value of an existing setting; a value
                        // containing '=' splits into more parts and is rejected as usage. The
                        // overrides land before x_AutoWeldParams is first touched, so its fields
                        // read them.
                        string[] setting = args[i].Split('=');
                        SettingsProperty property = setting.Length == 2 ? Properties.Settings.Default.Properties[setting[0]] : null;
                        if (property == null) throw new UsageException();
                        // Enum settings take names, like the verbs do. Other types go through
                        // their TypeConverter in the invariant culture, so "2.5" or "True" parse
                        // the same on every system.
                        Properties.Settings.Default[setting[0]] = property.PropertyType.IsEnum ? Named(property.PropertyType, setting[1])
                            : TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(setting[1]);
                    }
                    // Лицензия нужна только для сварки в модели; без ответа сервера она не подтверждена.
                    try { VerifyLicense.Run(); } catch (System.Net.WebException) { }
                    // LicenseVerify stays false when the server call failed, and the run continues
                    // in limited mode after the notice.
                    if (!x_AutoWeldParams.LicenseVerify)
                        Console.WriteLine(MessageComm.Лицензия_не_активна_программа_запущена_в_ограниченом_режиме.Get().TrimEnd());
                    return RunWorker(worker => x_Drawer.Run(worker, 100));
                case "clearwelds":
                    return RunWorker(worker => x_ClearViews.Run(worker, 100));
                case "adm":
                    ADMRun.Run();
                    return 0;
                default:
                    return Usage();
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
        /// Выполняет работу в фоне, как окно автосварки: печатает ход (сумму присланных приращений)
        /// и сообщение, которое вернула работа.
        /// </summary>
        static int RunWorker(Func<BackgroundWorker, string> work)
        {
            BackgroundWorker worker = new BackgroundWorker() { WorkerReportsProgress = true };
            int progress = 0;
            // The work runs on a pool thread, and the string it returns becomes e.Result for the
            // completed handler.
            worker.DoWork += (s, e) => e.Result = work(worker);
            // Reports are increments: 30 then 70 print 30% and then 100%.
            worker.ProgressChanged += (s, e) => Console.WriteLine((progress += e.ProgressPercentage) + "%");
            worker.RunWorkerCompleted += (s, e) =>
            {
                // A failure in the work is printed instead of the result, yet RunWorker still
                // returns 0.
                Console.WriteLine(e.Error != null ? e.Error.ToString() : (string)e.Result);
                Application.ExitThread();
            };
            // BackgroundWorker raises its progress and completion events in the context that is
            // current at RunWorkerAsync. With this context they arrive through the message loop of
            // Application.Run on this thread, and ExitThread in the completed handler ends that
            // loop.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            worker.RunWorkerAsync();
            Application.Run();
            return 0;
        }

        /// <summary>
        /// Параметры шва из сохранённых настроек.
        /// </summary>
        static WeldProperties WeldSettings()
        {
            // Built fresh on each call, so later changes to Global, such as the weld line type,
            // are picked up.
            return new WeldProperties() { Height = Global.WeldHeight, Step = Global.WeldStep, UseDrawingScale = Global.UseDrawingScale,
                WeldLine = Global.WeldLine, Rendering = Global.Rendering, Scale = Global.Scale };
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
            // The first item gets an empty 16x16 bitmap and the second no image, giving one item
            // with an image and one without.
            combo.Items.Add(new CboItem() { Image = new Bitmap(16, 16), Text = "CboItem 1" });
            combo.Items.Add(new CboItem() { Text = "CboItem 2" });
            combo.SelectedIndex = 0;
            form.Controls.Add(combo);
            return form;
        }
    }
}
