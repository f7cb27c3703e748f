namespace Ixtera.GARVEREN.Controls
{
    public enum DialogDefaultButton
    {
        Button1 = 0,
        Button2 = 1,
        Button3 = 2,

        // Names the content dialog uses: Unset leaves the first button the active one, None marks none.
        Unset = Button1,
        Second = Button2,
        Third = Button3,
        ThirdButton = Button3,
        None = 3
    }
}
