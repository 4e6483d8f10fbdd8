using SQLite;

namespace DailyNumerologyPrediction.Models
{
    /// <summary>
    /// The one row that keeps the day of the last store version check.
    /// </summary>
    public class AppUpdateModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string ShowDate { get; set; }

        public static AppUpdateModel Get()
        {
            return DailyNumerologyPrediction.Global.SQLiteConnection.Table<AppUpdateModel>().First();
        }

        public static void Update(AppUpdateModel row)
        {
            DailyNumerologyPrediction.Global.SQLiteConnection.Update(row);
        }
    }
}
