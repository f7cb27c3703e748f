namespace Ixtera.GARVEREN.Controls
{
    public enum DialogDefaultButton
    {
        Button1 = 0,
        Button2 = 1,
        Button3 = 2,

        // The names the content and message dialogs (006) use: no default button; the first
        // button when none was set; the second and third button.
        None = -1,
        Unset = Button1,
        Second = Button2,
        Third = Button3,
        ThirdButton = Button3
    }
}
