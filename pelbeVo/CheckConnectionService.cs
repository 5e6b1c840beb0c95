/*
 * An empty class: it has no members and holds no state.
 */
namespace pelbeVo
{
    public class CheckConnectionService
    {
    }
}
