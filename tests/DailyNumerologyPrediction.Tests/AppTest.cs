using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AndroidHost;
using DailyNumerologyPrediction.Models;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DailyNumerologyPrediction.Tests
{
    /// <summary>
    /// Each test starts the app as the host does, on a fresh data folder, with what the phone would
    /// open caught in Output. The store listing is unreachable unless a test serves one.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        protected static readonly DateTime Birth = new DateTime(1999, 12, 29);
        protected readonly StringWriter Output = new StringWriter();
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        static AppTest() => Host.Init();

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            Environment.SetEnvironmentVariable("STORE_URL", "http://127.0.0.1:9/details?id=");
            Console.SetOut(Output);
        }

        public void Dispose()
        {
            Global.SQLiteConnection?.Close();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Does the user's commands one by one and gives the screen they leave.
        /// </summary>
        protected static string Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Host.Command(command);
                Host.RunPending();
            }
            return Host.Screen();
        }

        protected static string Submit(string name) =>
            Do($"type NameTxt {name}", "tap txtDate", $"date {Birth:d MMM yyyy}", "tap SUBMIT");

        /// <summary>
        /// Starts the app until the sixth counted launch, then presses back on the start form.
        /// </summary>
        protected static string LikePopup()
        {
            while (ApplikeModel.Get().LikeCount < 6)
                Host.Start();
            return Do("back");
        }

        protected static bool PopupOpen => PopupNavigation.Instance.PopupStack.Count > 0;

        protected static void WaitFor(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
                Host.RunPending();
            }
        }

        /// <summary>
        /// Loads the open popup's texts again and gives the threads its heading was set on. Android lets
        /// only the main thread change a view; here that is the test's own, which runs the main queue.
        /// </summary>
        protected static int[] LoadInterfaceThreads()
        {
            var popup = Host.Current;
            var heading = popup.FindByName<Label>("lblHeading");
            var threads = new List<int>();
            heading.Text = "";
            heading.PropertyChanged += (sender, args) => threads.Add(Environment.CurrentManagedThreadId);
            var loading = (Task)popup.GetType().GetMethod("LoadInterface").Invoke(popup, null);
            WaitFor(() => loading.IsCompleted);
            return threads.ToArray();
        }

        /// <summary>
        /// The prediction for day of a person born on birth, found by the rule of reduced digit sums.
        /// </summary>
        protected static string Prediction(DateTime birth, DateTime day)
        {
            int Number(DateTime date)
            {
                var sum = $"{date.Day}{date.Month}{date.Year}".Sum(digit => digit - '0');
                while (sum > 9)
                    sum = sum.ToString().Sum(digit => digit - '0');
                return sum;
            }
            var head = $"{Number(day)}:{Number(birth)}";
            return Global.SQLiteConnection.Table<PredictionModel>().First(row => row.HEAD == head).VALUE;
        }

        /// <summary>
        /// A store listing served on 127.0.0.1 that states the given current version.
        /// </summary>
        protected sealed class Listing : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            int requests;

            public Listing(string version)
            {
                listener.Start();
                Environment.SetEnvironmentVariable("STORE_URL", $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/details?id=");
                var page = $"<div>Current Version</div><span><div><span>{version}</span></div></span>";
                var answer = Encoding.UTF8.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {page.Length}\r\nConnection: close\r\n\r\n{page}");
                Task.Run(async () =>
                {
                    while (true)
                    {
                        using var client = await listener.AcceptTcpClientAsync();
                        var stream = client.GetStream();
                        await stream.ReadAsync(new byte[4096]);
                        Interlocked.Increment(ref requests);
                        await stream.WriteAsync(answer);
                    }
                });
            }

            public int Requests => requests;

            public void Dispose() => listener.Stop();
        }
    }
}
