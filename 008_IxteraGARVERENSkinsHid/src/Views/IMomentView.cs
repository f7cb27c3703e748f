namespace Ixtera.GARVEREN.Skins.Hid.Views
{
    /// <summary>
    /// Marks the view that a moment fader fades in and out; the shell exports it.
    /// </summary>
    public interface IMomentView
    {
    }
}
