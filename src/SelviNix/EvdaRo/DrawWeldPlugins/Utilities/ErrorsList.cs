/*
 * Gives the weld tools' error texts through Default. Each property asks its Phrase or message
 * entry on every read instead of storing the text. Both phrases are static, so every instance
 * returns the same strings.
 */
namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Тексты ошибок инструментов сварки на текущем языке.
    /// </summary>
    public class ErrorsList
    {
        static Phrase _InputPoint = new Phrase() { RUS = "Неверное количество точек", ENG = "_Неверное количество точек" };
        static Phrase _ErrorDrawLine = new Phrase() { RUS = "Ошибка при построении шва", ENG = "_Ошибка при построении шва" };

        public static readonly ErrorsList Default = new ErrorsList();

        public string NoConnection { get { return MessageErr.Соединение_с_Tekla_Structures_не_установлено.Get(); } }
        public string InputPoint { get { return _InputPoint.Get(); } }
        public string ErrorDrawLine { get { return _ErrorDrawLine.Get(); } }
    }
}
