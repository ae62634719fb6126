/*
 * Groups error and validation messages as static Phrase values, each built by an object
 * initializer with a RUS and an ENG string.
 */
using System.Windows.Forms;

namespace SelviNix
{
	/// <summary>
	/// The fields are public static and not readonly, so every user shares one Phrase object per
	/// message, and any code can reassign a field.
	/// </summary>
	public static class MessageErr
	{
		public static Phrase Ошибка = new Phrase { RUS = "Ошибка", ENG = "_Error" };

        /// <summary>
        /// Each message from here to the Катет field states that an entered value must be a real
        /// number.
        /// </summary>
        public static Phrase Масштаб_должен_быть_вещественным_числом = new Phrase { RUS = "Масштаб должен быть вещественным числом", ENG = "_Масштаб должен быть вещественным числом" };

        public static Phrase Высота_засечки_должна_быть_вещественным_числом = new Phrase { RUS = "Высота засечки должна быть вещественным числом", ENG = "_Высота засечки должна быть вещественным числом" };
        public static Phrase Шаг_засечки_должен_быть_вещественным_числом = new Phrase { RUS = "Шаг засечки должен быть вещественным числом", ENG = "_Шаг засечки должен быть вещественным числом" };

        public static Phrase Катет_должен_быть_вещественным_числом = new Phrase { RUS = "Катет должен быть вещественным числом", ENG = "_Катет должен быть вещественным числом" };

        public static Phrase Буфер_омена_не_содержит_данных_в_формате_HTML = new Phrase { RUS = "Буфер омена не содержит данных в формате HTML", ENG = "_Буфер омена не содержит данных в формате HTML" };
        /// <summary>
        /// The text ends with a colon and a space, so a detail can be concatenated directly after
        /// it.
        /// </summary>
        public static Phrase Ошибка_при_попытке_вставить_таблицу_на_чертеж = new Phrase { RUS = "Ошибка при попытке вставить таблицу на чертеж: ", ENG = "_Ошибка при попытке вставить таблицу на чертеж: " };

        public static Phrase Соединение_с_Tekla_Structures_не_установлено = new Phrase { RUS = "Соединение с Tekla Structures не установлено", ENG = "_Соединение с Tekla Structures не установлено" };
        /// <summary>
        /// Like the table message, this ends with ": " so a detail can be appended.
        /// </summary>
        public static Phrase Ошибка_при_попытке_вставить_текст_на_чертеж = new Phrase { RUS = "Ошибка при попытке вставить текст на чертеж: ", ENG = "_Ошибка при попытке вставить текст на чертеж: " };

        public static Phrase Буфер_обмена_не_содержит_текст_для_вставки = new Phrase { RUS = "Буфер обмена не содержит текст для вставки", ENG = "_Буфер обмена не содержит текст для вставки" };

	}
}
