/*
 * A skin that also states the minimum SkinResolution it needs.
 */
namespace Ixtera.GARVEREN.Skins
{
    public interface ISkinLayout : ISkin
    {
        SkinResolution MinResolution { get; }
    }
}
