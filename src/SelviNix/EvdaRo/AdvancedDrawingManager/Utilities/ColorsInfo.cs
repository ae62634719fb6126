using System;
using System.Drawing;
using System.Xml;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Utilities
{
    /// <summary>
    /// Colour of one grid cell, found by drawing type, mark and column; kept in ADMColors.xml.
    /// </summary>
    public class ColorsInfo
    {
        String _DrawingType;
        String _Mark;
        String _ColumnName;

        public ColorsInfo(String drawingtype, String mark, String columnname, Color color)
        {
            _DrawingType = drawingtype;
            _Mark = mark;
            _ColumnName = columnname;
            CellColor = color;
        }

        public ColorsInfo(XmlNode node)
            : this(node.Attributes["DrawingType"].Value, node.Attributes["Mark"].Value, node.Attributes["ColumnName"].Value, Color.FromArgb(int.Parse(node.Attributes["Color"].Value)))
        {
        }

        public Color CellColor { get; set; }

        /// <summary>
        /// Key of the cell in ADMGlobal.Colors: type "A", mark "[B.1]" and column "Name" give
        /// "A=[B.1]=Name".
        /// </summary>
        public static String GetColorInfoStr(String drawingtype, String mark, String columnname)
        {
            return String.Format("{0}={1}={2}", drawingtype, mark, columnname);
        }

        public override string ToString()
        {
            return GetColorInfoStr(_DrawingType, _Mark, _ColumnName);
        }

        public String GetXMLPart()
        {
            XmlElement element = new XmlDocument().CreateElement("Color");
            element.SetAttribute("DrawingType", _DrawingType);
            element.SetAttribute("Mark", _Mark);
            element.SetAttribute("ColumnName", _ColumnName);
            element.SetAttribute("Color", CellColor.ToArgb().ToString());
            return element.OuterXml;
        }
    }
}
