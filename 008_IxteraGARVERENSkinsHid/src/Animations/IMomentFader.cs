namespace Ixtera.GARVEREN.Skins.Hid.Animations
{
    /// <summary>
    /// Fades the moment view (the module menu) in and out; IsFadedIn tells whether it is shown.
    /// </summary>
    public interface IMomentFader
    {
        bool IsFadedIn { get; }

        void FadeIn();

        void FadeOut();
    }
}
