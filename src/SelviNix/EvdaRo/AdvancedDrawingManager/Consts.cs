/*
 * Fixed names for the column, color and standard filter XML files and the filter directory.
 */
namespace SelviNix.EvdaRo.AdvancedDrawingManager
{
    public class Consts
    {
        public const string ColumnFileName = "ADMColumns.xml";
        public const string ColorsFileName = "ADMColors.xml";
        public const string FilterDir = "ADMF";
        public const string FilterStandartFileName = "standart.xml";
    }
}
