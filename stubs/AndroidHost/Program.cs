// Stand-in for the Android host: runs the app and reads the user's commands line by line.
using System;
using System.Collections.Concurrent;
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
            var commands = new BlockingCollection<Action>();
            queue.Add(() => { });
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var command = line;
                    commands.Add(() => Host.Command(command));
                }
                commands.Add(() => Host.Platform.Closed = true);
            }) { IsBackground = true }.Start();
            while (!Host.Platform.Closed)
            {
                BlockingCollection<Action>.TakeFromAny(new[] { queue, commands }, out var action);
                action();
                // Runs what the action handed to the main thread, such as a popup's texts, before the
                // screen is drawn.
                Host.RunPending();
                if (!Host.Platform.Closed)
                    Console.WriteLine(Host.Screen() + Environment.NewLine);
            }
        }
    }
}
