/*
 * Enums shared across the HTML parser: the quote style of attribute values, per-element behaviour
 * flags, node kinds, parse error codes and the fragment kinds of mixed-code documents.
 */
using System;
using System.Xml.XPath;

namespace HtmlAgilityPack
{
    public enum AttributeValueQuote
    {
        SingleQuote,
        DoubleQuote
    }

    /// <summary>
    /// The values are distinct bits, so they can be combined with OR; for example, Empty | Closed
    /// gives 6.
    /// </summary>
    [Flags]
    public enum HtmlElementFlag
    {
        CData = 1,
        Empty = 2,
        Closed = 4,
        CanOverlap = 8
    }

    public enum HtmlNodeType
    {
        Document,
        Element,
        Comment,
        Text
    }

    public enum HtmlParseErrorCode
    {
        TagNotClosed,
        TagNotOpened,
        CharsetMismatch,
        EndTagNotRequired,
        EndTagInvalidHere
    }

    public enum MixedCodeDocumentFragmentType
    {
        Code,

        Text
    }
}
