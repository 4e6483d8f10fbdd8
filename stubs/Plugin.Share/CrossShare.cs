// Stand-in for the Plugin.Share package (not served here): the phone's share sheet. It prints what
// would be shared as one line.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    public class ShareImplementation
    {
        public Task<bool> Share(ShareMessage message)
        {
            Console.WriteLine($"Share sheet: {message.Title}: {message.Text} {message.Url}".Replace(Environment.NewLine, " "));
            return Task.FromResult(true);
        }
    }
}
