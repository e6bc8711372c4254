/*
 * Delegate that turns one byte array into another; loaders take it as an optional decrypt step.
 */
namespace LanreRa
{
    public delegate byte[] BuilderDecrypt(byte[] bytes);
}
