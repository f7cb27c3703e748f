/*
 * Declares a token type by deriving Token with itself as type argument.
 */
namespace Ixtera.GARVEREN.Notification
{
    public class PublicationToken : Token<PublicationToken>
    {
    }
}
