/*
 * Ends the app at once by killing its own Android process.
 */
using Android.OS;

namespace pelbeVo.Droid
{
    public class CloseApplication : ICloseApplication
    {
        public void CloseApp()
        {
            Process.KillProcess(Process.MyPid());

        }
    }
}
