using System.Data.SQLite;

namespace SmartCardCleaner
{
    partial class DownloadedCardData
    {
        /// <summary>
        /// The card's twin of DownloadedVUData.Add2Database: stores the driver card's last download
        /// in parsAnalyserCardTable, one row per card number. A stored row only moves forward, so
        /// reading an older file does not roll its date back. Without a card download block
        /// (workshop cards, or a file without it) or a driver holder nothing is stored.
        /// </summary>
        private void Add2Database()
        {
            if (cardDownload == null || driverCardHolder == null)
                return;

            string cardNumber = f.CardNumber(cardIdentification.cardNumber, 1);
            string surname = f.Name(driverCardHolder.cardHolderName.surname)[1].TrimEnd();
            string name = f.Name(driverCardHolder.cardHolderName.firstNames)[1].TrimEnd();
            byte[] time = cardDownload.lastCardDownload;
            uint t = (uint)(time[0] << 24 | time[1] << 16 | time[2] << 8 | time[3]);

            using (SQLiteConnection connection = new SQLiteConnection("Data Source=parsAnalyserDatabase.sqlite;Version=3;"))
            {
                connection.Open();
                SQLiteCommand command = new SQLiteCommand("select id from parsAnalyserCardTable where cardNumber = @cardNumber", connection);
                command.Parameters.AddWithValue("@cardNumber", cardNumber);
                object id = command.ExecuteScalar();

                if (id != null)
                    command = new SQLiteCommand("update parsAnalyserCardTable set surname = @surname, name = @name, downloadDate = @downloadDate, date = @date"
                        + " where id = @id and downloadDate < @downloadDate", connection);
                else
                    command = new SQLiteCommand("insert into parsAnalyserCardTable (cardNumber, surname, name, downloadDate, date)"
                        + " values (@cardNumber, @surname, @name, @downloadDate, @date)", connection);
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@cardNumber", cardNumber);
                command.Parameters.AddWithValue("@surname", surname);
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@downloadDate", t.ToString());
                command.Parameters.AddWithValue("@date", f.TimeReal(t, "yyyy-MM-dd"));
                command.ExecuteNonQuery();
            }
        }
    }
}
