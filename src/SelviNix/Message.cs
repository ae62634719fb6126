/*
 * Supplies the program's user-facing text in two languages: each Phrase holds a Russian and an
 * English string, and Get picks one according to the static Language.Current. Language.Init sets
 * Current once from the operating system's current culture, so it should run before any text is
 * shown; until then Current keeps the enum's default value, RUS. MessageComm exposes the prompts,
 * messages and captions as shared static Phrase instances, and callers read them through Get when
 * the text is displayed, so the language in force at that moment decides which string they
 * receive.
 */
using System;
using System.Windows.Forms;

namespace SelviNix
{
    public class Phrase
    {
        /// <summary>
        /// Returned when Language.Current is RUS, and also returned by the default branch of Get
        /// for any other value.
        /// </summary>
        public string RUS;
        /// <summary>
        /// Returned only when Language.Current is ENG.
        /// </summary>
        public string ENG;
        //Движек определения языка
        public string Get()
        {
            // Current is read on every call, so a Phrase created before Init still follows a later
            // change of language.
            switch (SelviNix.Language.Current)
            {
                case SelviNix.Language.Type.RUS:
                    return RUS;
                case SelviNix.Language.Type.ENG:
                    return ENG;

                // Reached only if Current holds a value outside the two named members, for example
                // an integer cast to Type; Russian text is then returned.
                default:
                    return RUS;
            }
        }

    }
    //Движек определения языка на основе указанных фраз
    public static class Language
    {
        /// <summary>
        /// Adding a member here also needs a matching field in Phrase and a case in Get; without
        /// them, the default branch returns the RUS text.
        /// </summary>
        public enum Type
        {
            RUS,
            ENG
        }

        /// <summary>
        /// Shared mutable setting read by every Phrase.Get. As a static enum field it starts as
        /// RUS, the member with value 0, until Init or other code assigns it.
        /// </summary>
        public static Type Current;
        /// <summary>
        /// The match is made on the culture's English display name. For example, "Russian (Russia)"
        /// gives RUS. "English (United States)" gives ENG, and so does any other culture whose name
        /// lacks the word Russian, such as "German (Germany)". The search is case-sensitive.
        /// </summary>
        public static void Init()
        {
            //Получаем английское название текущего языка
            string LN = System.Globalization.CultureInfo.CurrentCulture.EnglishName;
            //Пробуем найти в нём русский язык
            int RU = LN.IndexOf("Russian");
            //Если искомого языка в тексте не нашлось считаем его английским
            if (RU < 0)
            {
                Current = Type.ENG;
                return;
            }
            //Иначе считаем, что текущий язык Русский
            Current = Type.RUS;
        }
    }



    /// <summary>
    /// Static catalogue of Phrase objects, created once when the class is first used. The fields
    /// are public and not readonly, so any code can replace an entry for every later reader.
    /// </summary>
    public static class MessageComm
    {
        /// <summary>
        /// The text ends with two line breaks, so anything placed after it in the same string
        /// starts after a blank line.
        /// </summary>
        public static Phrase Лицензия_не_активна_программа_запущена_в_ограниченом_режиме = new Phrase() { RUS = "Лицензия не активна, программа запущена в ограниченом режиме.\n\n", ENG = "_Лицензия не активна, программа запущена в ограниченом режиме.\n\n" };
        public static Phrase Укажите_положение = new Phrase() { RUS = "Укажите положение", ENG = "_Укажите положение" };
        public static Phrase Введите_первую_точку = new Phrase() { RUS = "Введите первую точку", ENG = "_Введите первую точку" };
        public static Phrase Введите_вторую_точку = new Phrase() { RUS = "Введите вторую точку", ENG = "_Введите вторую точку" };
        public static Phrase Введите_точку_расчета_направления = new Phrase() { RUS = "Введите точку расчета направления", ENG = "_Введите точку расчета направления" };
        public static Phrase Введите_центр_окружности = new Phrase() { RUS = "Введите центр окружности", ENG = "_Введите центр окружности" };
        public static Phrase Введите_точку_на_окружности = new Phrase() { RUS = "Введите точку на окружности", ENG = "_Введите точку на окружности" };
        public static Phrase Введите_первую_точку_дуги = new Phrase() { RUS = "Введите первую точку дуги", ENG = "_Введите первую точку дуги" };
        public static Phrase Введите_вторую_точку_дуги = new Phrase() { RUS = "Введите вторую точку дуги", ENG = "_Введите вторую точку дуги" };
        public static Phrase Введите_третью_точку_дуги = new Phrase() { RUS = "Введите третью точку дуги", ENG = "_Введите третью точку дуги" };
        public static Phrase Введите_начальную_точку_дуги = new Phrase() { RUS = "Введите начальную точку дуги", ENG = "_Введите начальную точку дуги" };
        public static Phrase Введите_конечную_точку_дуги = new Phrase() { RUS = "Введите конечную точку дуги", ENG = "_Введите конечную точку дуги" };
        public static Phrase Начальная_точка_для_вставки_текста = new Phrase() { RUS = "Начальная точка для вставки текста", ENG = "_Начальная точка для вставки текста" };
        public static Phrase Точка_для_определения_ширины_текста = new Phrase() { RUS = "Точка для определения ширины текста", ENG = "_Точка для определения ширины текста" };
        public static Phrase Точка_для_вставки_таблицы = new Phrase() { RUS = "Точка для вставки таблицы", ENG = "_Точка для вставки таблицы" };
        public static Phrase Точка_для_определния_ширины_таблицы = new Phrase() { RUS = "Точка для определния ширины таблицы", ENG = "_Точка для определния ширины таблицы" };

        /// <summary>
        /// The embedded \n splits the message over two lines wherever it is displayed.
        /// </summary>
        public static Phrase Программа_работает_только_для_сборочных_чертежей_и_чертежей_общего_вида = new Phrase() { RUS = "Программа работает только для сборочных чертежей\nи чертежей общего вида.", ENG = "_Программа работает только для сборочных чертежей\nи чертежей общего вида." };
        public static Phrase Для_чертежей_общего_вида_перед_запуском_необходимо_выделить_виды_в_которых_будет_нарисована_сварка = new Phrase() { RUS = "Для чертежей общего вида, перед запуском, необходимо\nвыделить виды в которых будет нарисована сварка.", ENG = "_Для чертежей общего вида, перед запуском, необходимо\nвыделить виды в которых будет нарисована сварка." };
        public static Phrase Для_работы_с_нумератором_чертежей_необходимо_открыть_проект_Tekla_Structures = new Phrase() { RUS = "Для работы с нумератором чертежей\nнеобходимо открыть проект Tekla Structures", ENG = "_Для работы с нумератором чертежей\nнеобходимо открыть проект Tekla Structures" };

        public static Phrase Для_применения_настроек_необходимо_переоткрыть_приложение = new Phrase() { RUS = "Для применения настроек необходимо переоткрыть приложение", ENG = "_Для применения настроек необходимо переоткрыть приложение" };
        public static Phrase Не_удалось_загрузить_настройки_фильтра = new Phrase() { RUS = "Не удалось загрузить настройки фильтра", ENG = "_Не удалось загрузить настройки фильтра" };


        public static Phrase Введено_некорректное_значение = new Phrase() { RUS = "Введено некорректное значение", ENG = "_Введено некорректное значение" };
        /// <summary>
        /// From here on the entries are short labels rather than full messages, and they are read
        /// through Get in the same way.
        /// </summary>
        public static Phrase Заказ = new Phrase() { RUS = "Заказ", ENG = "_Заказ" };
        public static Phrase Шифр = new Phrase() { RUS = "Шифр", ENG = "_Шифр" };
        public static Phrase Тип = new Phrase() { RUS = "Тип", ENG = "_Тип" };
        public static Phrase Имя = new Phrase() { RUS = "Имя", ENG = "_Имя" };
        public static Phrase Соответствует_текущему_моменту = new Phrase() { RUS = "Соответствует текущему моменту", ENG = "_Соответствует текущему моменту" };
        public static Phrase Заголовок_1 = new Phrase() { RUS = "Заголовок 1", ENG = "_Заголовок 1" };
        public static Phrase Заголовок_2 = new Phrase() { RUS = "Заголовок 2", ENG = "_Заголовок 2" };
        public static Phrase Заголовок_3 = new Phrase() { RUS = "Заголовок 3", ENG = "_Заголовок 3" };
        public static Phrase Метка = new Phrase() { RUS = "Метка", ENG = "_Метка" };
        public static Phrase Старый_номер = new Phrase() { RUS = "Старый номер", ENG = "_Старый номер" };
        public static Phrase Новый_номер = new Phrase() { RUS = "Новый номер", ENG = "_Новый номер" };
        public static Phrase Копировать_номер_в_сборку = new Phrase() { RUS = "Копировать номер в сборку", ENG = "_Копировать номер в сборку" };
        public static Phrase Дата_создания = new Phrase() { RUS = "Дата создания", ENG = "_Дата создания" };
        public static Phrase Дата_изменения = new Phrase() { RUS = "Дата изменения", ENG = "_Дата изменения" };
        public static Phrase Дата_выдачи = new Phrase() { RUS = "Дата выдачи", ENG = "_Дата выдачи" };
        public static Phrase Заморожен = new Phrase() { RUS = "Заморожен", ENG = "_Заморожен" };
        public static Phrase Выдан = new Phrase() { RUS = "Выдан", ENG = "_Выдан" };
        public static Phrase Блокирован = new Phrase() { RUS = "Блокирован", ENG = "_Блокирован" };
        public static Phrase Основной = new Phrase() { RUS = "Основной", ENG = "_Основной" };

    }
}
