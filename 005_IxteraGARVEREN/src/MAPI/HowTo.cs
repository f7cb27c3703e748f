/*
 * Defines four named constants with explicit integer values zero through three.
 */
namespace Ixtera.GARVEREN.MAPI
{
    public enum HowTo
    {
        MAPI_ORIG = 0,
        MAPI_TO = 1,
        MAPI_CC = 2,
        MAPI_BCC = 3
    };   
}
