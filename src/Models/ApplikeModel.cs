/*
 * SQLite-net maps this class to a table. Get returns its first row through the shared Global
 * connection and throws when the table is empty, so Global.UpgradeDB must have inserted the row
 * first. Update writes a changed row back by its ID.
 */
using SQLite;

namespace DailyNumerologyPrediction.Models
{
    /// <summary>
    /// The one row that counts launches for the like popup.
    /// </summary>
    public class ApplikeModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public int LikeCount { get; set; }

        public bool IsNeverShow { get; set; }

        public static ApplikeModel Get()
        {
            return DailyNumerologyPrediction.Global.SQLiteConnection.Table<ApplikeModel>().First();
        }

        public static void Update(ApplikeModel row)
        {
            DailyNumerologyPrediction.Global.SQLiteConnection.Update(row);
        }
    }
}
