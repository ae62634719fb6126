using System;
using System.Data;
using System.Xml;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// One column of the drawing grid: a drawing attribute (system column) or a drawing user
    /// property named Name. Title and visibility are kept in ADMColumns.xml, one element per column.
    /// </summary>
    public class DrawingColumnsInfo
    {
        /// <summary>
        /// Column data types in the order of PropertyType.
        /// </summary>
        static readonly Type[] _Types = { typeof(int), typeof(double), typeof(string), typeof(bool), typeof(DateTime) };

        public DrawingColumnsInfo(String name, String title, bool issystem, bool readonlycolumn, bool visible, PropertyType columntype, bool isservicecolumn)
        {
            Title = title;
            IsSystem = issystem;
            Visible = visible;
            ColumnType = columntype;
            IsServiceColumn = isservicecolumn;
            // The table column is named like the grid column and the row fields.
            Column = new DataColumn(name, _Types[(int)columntype]) { ReadOnly = readonlycolumn };
        }

        /// <summary>
        /// A user-property column saved by GetXmlStr.
        /// </summary>
        public DrawingColumnsInfo(XmlNode node)
            : this(node.Attributes["Name"].Value, "", false, false, true, (PropertyType)Enum.Parse(typeof(PropertyType), node.Attributes["ColumnType"].Value), false)
        {
            SetupExtProperties(node);
        }

        public String Name { get { return Column.ColumnName; } }
        public String FieldName { get { return Column.ColumnName; } }
        public String Title { get; set; }
        public bool Visible { get; set; }
        public bool IsSystem { get; private set; }
        public bool IsServiceColumn { get; private set; }
        public PropertyType ColumnType { get; private set; }
        public DataColumn Column { get; private set; }

        /// <summary>
        /// Takes the saved title and visibility.
        /// </summary>
        public void SetupExtProperties(XmlNode node)
        {
            Title = node.Attributes["Title"].Value;
            Visible = bool.Parse(node.Attributes["Visible"].Value);
        }

        public String GetXmlStr()
        {
            XmlElement element = new XmlDocument().CreateElement("Column");
            element.SetAttribute("Name", Name);
            element.SetAttribute("Title", Title);
            element.SetAttribute("Visible", Visible.ToString());
            element.SetAttribute("ColumnType", ColumnType.ToString());
            return element.OuterXml;
        }
    }
}
