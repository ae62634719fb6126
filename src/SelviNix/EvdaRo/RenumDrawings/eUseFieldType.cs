namespace SelviNix.EvdaRo.RenumDrawings
{
    /// <summary>
    /// Поле чертежа, в котором хранится номер (значения RDS.UseFieldType).
    /// </summary>
    public static class eUseFieldType
    {
        public const int Пользовательское = 0;
        public const int ИмяЧертежа = 1;
        public const int Заголовок1 = 2;
        public const int Заголовок2 = 3;
        public const int Заголовок3 = 4;
    }
}
