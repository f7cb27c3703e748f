namespace Ixtera.GARVEREN.Controls
{
    /// <summary>
    /// Style of a dialog button by its place in the button row. Each secondary value is its primary
    /// value shifted four bits up, so shifting right by four turns a secondary state into the primary one.
    /// </summary>
    public enum ButtonStyleState
    {
        None = 0,
        PrimarySingle = 0x1,
        PrimaryStart = 0x2,
        PrimaryCenter = 0x4,
        PrimaryEnd = 0x8,
        SecondarySingle = 0x10,
        SecondaryStart = 0x20,
        SecondaryCenter = 0x40,
        SecondaryEnd = 0x80
    }
}
