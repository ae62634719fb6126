using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using x_AutoWelding;
using S = SelviNix.Properties.Settings;

namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Параметры автоматической простановки сварки.
    /// </summary>
    static class x_AutoWeldParams
    {
        /// <summary>
        /// Метки, которые инструменты ставят на нарисованные объекты (высота и ширина стрелки,
        /// смещения штриховки), чтобы инструменты очистки находили их.
        /// </summary>
        public static double Key1 = 1.23;
        public static double Key2 = 4.56;

        /// <summary>
        /// Проверка лицензии пройдена: устанавливает только VerifyLicense.Run по ответу сервера.
        /// </summary>
        public static bool LicenseVerify = false;

        // Остальные параметры берутся из сохранённых настроек окна автосварки.
        public static x_WeldSourceType Source = S.Default.ModelWeldSource;
        public static bool WSourceUseLineW = S.Default.checkBox_WSourceUseLineW;
        public static bool WSourceUseAroundW = S.Default.checkBox_WSourceUseRoundW;
        public static x_AppearanceWeld Shop = Appearance("Shop");
        public static x_AppearanceWeld Site = Appearance("Site");
        /// <summary>
        /// Размер знаков (чёрточек, треугольников) на листе, как у знаков шва.
        /// </summary>
        public static double ShopWidth = S.Default.WeldHeight;
        public static double SiteWidth = S.Default.WeldHeight;
        public static string SymbolFile = UProperties.Default.SymbolFile + ".sym";
        public static x_MarkParams Mark = new x_MarkParams()
        {
            isPrefixMod = S.Default.checkBox_PrefixMod, isPrefixCustom = S.Default.checkBox_Prefix, Prefix = S.Default.textBox_Prefix,
            isSize = S.Default.checkBox_Size, isAutoSize = S.Default.checkBox_AutoSize, isLength = S.Default.checkBox_Length,
            isPostfix = S.Default.checkBox_Postfix, Postfix = S.Default.textBox_Postfix, Font = S.Default.comboBox_Font,
            isBold = S.Default.x_Button_bold, isItalic = S.Default.x_Button_italic, isUnderline = S.Default.x_Button_underline,
            ColorIndex = S.Default.comboBox_TextColor
        };
        /// <summary>
        /// Катет-метка: шов с таким размером получает размер из таблицы.
        /// </summary>
        public static double AutoSizeText = double.Parse(S.Default.textBox_AutoSize, CultureInfo.InvariantCulture);
        public static x_AutoSizeType AutoSizeType = S.Default.awAutoSizeType;
        public static x_TableType TableType = S.Default.awTableType;
        /// <summary>
        /// Катет по толщине (индекс - толщина, мм) для выбранного типа таблицы.
        /// </summary>
        public static double[] Table = (TableType == x_TableType.tMax ? S.Default.awDefTableMax : S.Default.awDefTableMin)
            .Split(';').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        public static List<x_Profile.Type> ProfileList = new[] { "PL", "L", "I", "RHS", "CHS", "D", "U", "T", "Z", "G" }
            .Where(t => (bool)S.Default["checkBox_" + t]).Select(t => (x_Profile.Type)System.Enum.Parse(typeof(x_Profile.Type), t)).ToList();

        /// <summary>
        /// Статический конструктор: поля читают настройки при первом обращении к классу, то есть
        /// после аргументов запуска, а не при компиляции метода, который к нему обращается.
        /// </summary>
        static x_AutoWeldParams() { }

        static x_Appearance Look(string name)
        {
            return new x_Appearance() { isMark = (bool)S.Default[name + "_Mark"], isSymbol = (bool)S.Default[name + "_Symb"] };
        }

        static x_AppearanceWeld Appearance(string place)
        {
            return new x_AppearanceWeld()
            {
                Fillet = Look("checkBox_" + place + "Fillet"), FilletHide = Look("checkBox_" + place + "FilletHide"),
                Butt = Look("checkBox_" + place + "Butt"), ButtHide = Look("checkBox_" + place + "ButtHide"),
                isSection = (bool)S.Default["checkBox_" + place + "Sym"], ColorIndex = (int)S.Default["comboBox_" + place + "Color"]
            };
        }
    }
}
