// Stand-in for the Plugin.Share package (not served here): what the app hands to the share sheet.
namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Text { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }
    }
}
