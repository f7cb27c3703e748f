/*
 * Subscription handle type that adds no members to its generic Token base.
 */
namespace Ixtera.GARVEREN.Notification
{
    public class SubscriptionToken : Token<SubscriptionToken>
    {
    }
}
