/*
 * Models one table row: an ordered list of cells, a link to the preceding row, a text alignment
 * and a height. ToString lists each cell's description under a row heading.
 */
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;

namespace TSDTable
{
    public class Row
    {
        protected List<Cell> _Cells;

        /// <summary>
        /// A new row starts with no cells. PrevRow is null unless a preceding row is passed in, and
        /// Height starts at 0 until set.
        /// </summary>
        public Row(Row prevrow = null, eTextAlign align = eTextAlign.alLeft)
        {
            this.TextAlign = align;
            _Cells = new List<Cell>();
            this.PrevRow = prevrow;
        }

        public List<Cell> Cells { get { return _Cells; } set { _Cells = value; } }
        public eTextAlign TextAlign { get; set; }
        public Row PrevRow { get; set; }
        public double Height { get; set; }

        /// <summary>
        /// Переопределение функции ToString
        /// </summary>
        /// <returns>Возвращает параметры текущей ячейки</returns>
        public override string ToString()
        {
            string str = "Строка таблицы";
            foreach (Cell cell in _Cells)
            {
                str += "\n" + cell.ToString();
            }
            return str;
        }
    }
}
