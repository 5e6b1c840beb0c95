/*
 * Declares a single platform hook, GetIdentifier, which returns its identifier as a string.
 */
namespace pelbeVo
{
    public interface IGenerateUniqueID
    {
        string GetIdentifier();
    }
}
