/*
 * Text alignment codes with explicit values 0 to 3, which stay fixed even if the members are
 * reordered.
 */
namespace TSDTable
{
    public enum eTextAlign
    {
        alLeft = 0,
        alRight = 1,
        alCenter = 2,
        alJustify = 3
    }
}
