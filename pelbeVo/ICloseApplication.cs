/*
 * Declares a single platform hook, CloseApp, which takes no arguments and returns nothing.
 */
namespace pelbeVo
{
    public interface ICloseApplication
    {
        void CloseApp();
    }
}
