namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Тексты ошибок инструментов сварки на текущем языке.
    /// </summary>
    public class ErrorsList
    {
        static Phrase _InputPoint = new Phrase() { RUS = "Неверное количество точек", ENG = "_Wrong number of points" };
        static Phrase _ErrorDrawLine = new Phrase() { RUS = "Ошибка при построении шва", ENG = "_Error while drawing the weld" };

        public static readonly ErrorsList Default = new ErrorsList();

        public string NoConnection { get { return MessageErr.Соединение_с_Tekla_Structures_не_установлено.Get(); } }
        public string InputPoint { get { return _InputPoint.Get(); } }
        public string ErrorDrawLine { get { return _ErrorDrawLine.Get(); } }
    }
}
