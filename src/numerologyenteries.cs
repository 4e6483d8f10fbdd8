/*
 * Plain data holder for two strings; dob stays unparsed text, and neither value is checked.
 */
namespace DailyNumerologyPrediction
{
    public class numerologyenteries
    {
        public string dob { get; set; }
        public string name { get; set; }
    }
}
