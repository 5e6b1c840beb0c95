// Stand-in for the Android OS's part in starting the app: the console is the user (one command a line).
using System;
using System.Threading;

namespace AndroidHost
{
    static class Program
    {
        // "back" presses the back button; any other line answers the alert shown with that button.
        static void Main()
        {
            Host.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "back")
                    Host.Back();
                else if (line.Length > 0)
                    Host.Answer(line);
                if (Host.Activity.IsFinishing)
                    return;
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
