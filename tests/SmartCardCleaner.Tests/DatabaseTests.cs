/*
 * Checks, against parsAnalyserDatabase.sqlite in the current directory, that opening a download
 * stores a single row and that an older file does not roll that row back. Rows and Execute each
 * open their own connection to the database.
 */
using System.Data.SQLite;
using Xunit;

namespace SmartCardCleaner.Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Each row's values are joined with "|" into one string, so a whole row can be compared as
        /// a single string.
        /// </summary>
        static object[] Rows(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=parsAnalyserDatabase.sqlite;Version=3;"))
            {
                connection.Open();
                using (SQLiteDataReader reader = new SQLiteCommand(sql, connection).ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<object>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(string.Join("|", values));
                    }
                    return rows.ToArray();
                }
            }
        }

        static void Execute(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=parsAnalyserDatabase.sqlite;Version=3;"))
            {
                connection.Open();
                new SQLiteCommand(sql, connection).ExecuteNonQuery();
            }
        }

        [Theory]
        [InlineData("vu.ddd", "select regNumber, idNumber, downloadDate, date from parsAnalyserMassTable",
            "parsAnalyserMassTable", "ABC-123|WMA06XZZ1RM123456|1710405000|2024-03-14")]
        [InlineData("driver_card.ddd", "select cardNumber, surname, name, downloadDate, date from parsAnalyserCardTable",
            "parsAnalyserCardTable", "H1234567890123 0 0|KOVACS|ISTVAN|1710402900|2024-03-14")]
        public void ADownloadIsStoredOnceAndOnlyMovesForward(string file, string select, string table, string row)
        {
            Form1 form = TestFiles.Open(file);
            // Reading the same file again must not add a row, so the assert that follows expects
            // exactly one.
            form.OpenFile(TestFiles.Data(file));
            Assert.Equal(new object[] { row }, Rows(select));

            // A later download stored before: opening the older file leaves it as it is.
            Execute("update " + table + " set downloadDate = 1800000000, date = '2027-01-15'");
            form.OpenFile(TestFiles.Data(file));
            // For the card row, the stored 1800000000 is not below the file's 1710402900, so the
            // guarded update changes nothing and the later values remain.
            Assert.Equal(1, Rows(select).Length);
            Assert.EndsWith("|1800000000|2027-01-15", (string)Rows(select)[0]);
        }

        [Fact]
        public void AWorkshopCardStoresNothing()
        {
            TestFiles.Open("workshop_card.ddd");

            // A workshop card has no card download block, as the reading tests assert, so
            // Add2Database returns before touching the table.
            Assert.Empty(Rows("select * from parsAnalyserCardTable"));
        }
    }
}
