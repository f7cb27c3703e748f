/*
 * Flags for file-type groups; every member, Any included, is its own single bit, so groups combine
 * with bitwise OR.
 */
using System;

namespace Ixtera.GARVEREN.Controls
{
    [Flags]
    public enum FileType
    {
        Any = 0x0001,
        Bitmaps = 0x0002,
        Av = 0x0004,
        Word = 0x0008,
        Excel = 0x0010,
        Access = 0x0020,
        Text = 0x0040,
        Pdf = 0x0080,
        Chm = 0x0100,
        Html = 0x200,
        Xml = 0x0400,
        Csv = 0x0800
    }
}
