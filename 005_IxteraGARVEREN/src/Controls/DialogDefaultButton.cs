namespace Ixtera.GARVEREN.Controls
{
    public enum DialogDefaultButton
    {
        Button1 = 0,
        Button2 = 1,
        Button3 = 2
    }
}
