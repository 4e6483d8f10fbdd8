namespace DailyNumerologyPrediction.Models.Global
{
    /// <summary>
    /// The person and ratio the pages are working with, shared between the pages and the database.
    /// </summary>
    public static class Numerology
    {
        public static string dob;
        public static string name;
        public static string Ratio;
    }
}
