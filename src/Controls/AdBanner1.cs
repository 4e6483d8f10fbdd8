// Stand-in for the ad banner: ads are not rebuilt here, so this view keeps the size the pages set
// and shows nothing.
using Xamarin.Forms;

namespace DailyNumerologyPrediction.Controls
{
    public enum Sizes
    {
        SmartBannerPortrait
    }

    public class AdBanner1 : View
    {
        public Sizes Size { get; set; }
    }
}
