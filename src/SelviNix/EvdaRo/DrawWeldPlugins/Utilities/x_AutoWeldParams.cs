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
    }
}
