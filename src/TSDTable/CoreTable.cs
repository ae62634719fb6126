using System.Collections.Generic;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;

namespace TSDTable
{
    /// <summary>
    /// Базовый класс "Таблица"
    /// </summary>
    public class CoreTable
    {
        /// <summary>
        /// The rows of the table, each holding its own cells.
        /// </summary>
        protected List<Row> _Rows;

        /// <summary>
        /// Конструктор базового класса "Таблица"
        /// </summary>
        public CoreTable()
        {
            _Rows = new List<Row>();
        }
        
        /// <summary>
        /// The setter replaces the whole list; if it is set to null, ToString throws.
        /// </summary>
        public List<Row> Rows { get { return _Rows; } set { _Rows = value; } }
        
        /// <summary>
        /// Переопределение функции ToString для базового класса таблица
        /// </summary>
        /// <returns>Строка</returns>
        public override string ToString()
        {
            // Prints the header, then each row's description on its own line. An empty table gives
            // only the header.
            string str = "Таблица";
            foreach (Row row in _Rows)
            {
                str += "\n" + row.ToString();
            }
            return str;
        }

    }
}
