/*
 * Three button positions, numbered 0 to 2 in declaration order.
 */
namespace Ixtera.GARVEREN.Dialogs {
    public enum DialogDefaultButton {
        Button1,
        Button2,
        Button3
    }
}
