/*
 * Declares a single asynchronous platform hook, UpdateNotificationBadgeCount, which takes no
 * arguments.
 */
using System.Threading.Tasks;

namespace pelbeVo
{
    public interface IUpdateNotificationBadgeIcon
    {
        Task UpdateNotificationBadgeCount();
    }
}
