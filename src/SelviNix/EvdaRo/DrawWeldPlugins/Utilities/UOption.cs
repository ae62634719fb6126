/*
 * Option records and enums for weld mark text and weld appearance settings.
 */
using System.Drawing;

using Tekla.Structures.Drawing;
using Tekla.Structures.Model;

namespace SelviNix.EvdaRo.DrawWeldPlugins.Utilities
{
    /// <summary>
    /// Every field is public and unvalidated. ColorIndex is a plain int, so any range checks fall
    /// to the code that uses it.
    /// </summary>
    public struct x_MarkParams
    {
        public bool isPrefixMod;
        public bool isPrefixCustom;
        public bool isPostfix;
        public bool isSize;
        public bool isAutoSize;
        public bool isLength;
        public string Prefix;
        public string Postfix;
        public string Font;
        public int ColorIndex;
        public bool isBold;
        public bool isItalic;
        public bool isUnderline;
    }

    public enum x_AutoSizeType
    {
        Value,
        Any
    }

    public enum x_TableType
    {
        tMin,
        tMax
    }

    public enum x_WeldSourceType
    {
        Model,
        Prog
    }

    public struct x_Appearance
    {
        public bool isMark;
        public bool isSymbol;
    }

    /// <summary>
    /// Groups four x_Appearance settings with a section flag and a colour index.
    /// </summary>
    public struct x_AppearanceWeld
    {
        /// <summary>
        /// Being a struct, x_AppearanceWeld is copied on assignment together with all four nested
        /// values, so edits to a copy leave the source unchanged.
        /// </summary>
        public x_Appearance Fillet;
        public x_Appearance FilletHide;
        public x_Appearance Butt;
        public x_Appearance ButtHide;

        public bool isSection;
        public int ColorIndex;
    }
}
