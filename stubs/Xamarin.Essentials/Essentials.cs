// Stand-in for the phone's side of Xamarin.Essentials: the members the app calls, with the package's
// signatures. It replaces the package's file at run time; what the phone would open it prints as one line.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        public static string PackageName => "com.obralin.numerodaily";

        public static string VersionString => "1.0";
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"Browser opens: {uri}");
            return Task.CompletedTask;
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Console.WriteLine($"Opens: {uri}");
            return Task.CompletedTask;
        }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            Console.WriteLine($"Mail app opens: to {string.Join(", ", message.To)}, subject \"{message.Subject}\", body \"{message.Body}\"");
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; }
    }
}
