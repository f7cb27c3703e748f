/*
 * Eleven file categories; Any has the value 0 and the others follow in order.
 */
namespace Ixtera.GARVEREN.Dialogs {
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
