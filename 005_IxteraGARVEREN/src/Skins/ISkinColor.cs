/*
 * A skin that supplies the colours (as opposed to an ISkinLayout).
 */
namespace Ixtera.GARVEREN.Skins
{
    public interface ISkinColor : ISkin
    {
    }
}
