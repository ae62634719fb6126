namespace SelviNix.EvdaRo.RenumDrawings
{
    /// <summary>
    /// Строка списка чертежей нумератора.
    /// </summary>
    public class DrawingInfo
    {
        #region Constructors

        public DrawingInfo(int id, string name, string title1, string mark, int number, string type)
        {
            ID = id;
            Name = name;
            Title = title1;
            Mark = mark;
            OldNumber = number;
            DrawingType = type;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Порядковый номер чертежа в модели
        /// </summary>
        public int ID { get; private set; }

        public string Name { get; private set; }

        public string Title { get; private set; }

        public string Mark { get; private set; }

        /// <summary>
        /// Тип чертежа: W, A, M или G
        /// </summary>
        public string DrawingType { get; private set; }

        /// <summary>
        /// Номер, прочитанный при загрузке или записанный при применении (-1 - нет номера)
        /// </summary>
        public int OldNumber { get; set; }

        /// <summary>
        /// Новый номер (null - не менять)
        /// </summary>
        public int? NewNumber { get; set; }

        /// <summary>
        /// Копировать номер в сборку
        /// </summary>
        public bool? CopyNumberInAssembly { get; set; }

        #endregion Properties
    }
}
