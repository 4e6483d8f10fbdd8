/*
 * Plain data holder with an integer ID and two string properties, and no validation.
 */
namespace DailyNumerologyPrediction
{
    public class PredictionModel
    {
        public int ID { get; set; }

        public string HEAD { get; set; }

        public string VALUE { get; set; }
    }
}
