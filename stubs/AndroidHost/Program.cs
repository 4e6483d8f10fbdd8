// Stand-in for the Android host: runs the app and reads the user's commands line by line.
using System;
using System.Threading;

namespace AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            Host.Init();
            Host.Start();
            var queue = Host.Platform.MainQueue;
            queue.Add(() => { });
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var command = line;
                    queue.Add(() => Host.Command(command));
                }
                queue.Add(() => Host.Platform.Closed = true);
            }) { IsBackground = true }.Start();
            while (!Host.Platform.Closed)
            {
                queue.Take()();
                // Lets the texts a page sets in the background land before the screen is drawn.
                Thread.Sleep(100);
                if (!Host.Platform.Closed)
                    Console.WriteLine(Host.Screen() + Environment.NewLine);
            }
        }
    }
}
