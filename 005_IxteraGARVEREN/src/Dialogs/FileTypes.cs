/*
 * Eleven file categories; Any has the value 0 and the others follow in order.
 */
namespace Ixtera.GARVEREN.Controls {
    public enum FileTypes {
        Any,
        Bitmaps,
        AV,
        Word,
        Excel,
        Access,
        Text,
        PDF,
        CHM,
        HTML,
        Xml
    }
}
