/*
 * Declares no members of its own, so it acts as a plain Xamarin.Forms Entry.
 */
using Xamarin.Forms;

namespace DailyNumerologyPrediction.Interface
{
    public class ICustomEntry : Entry
    {
    }
}
