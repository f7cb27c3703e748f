/*
 * Contract for producing a SecurityToken without any input from the caller.
 */
namespace Ixtera.GARVEREN.Security
{
    public interface ISecurityTokenGenerator
    {
        SecurityToken GenerateToken();
    }
}
