/*
 * Parses three blocks of a downloaded vehicle unit file held in tempVUData, builds the per-topic
 * display screens, and records the download in a SQLite table. Each Read method takes the offset
 * where its block starts and skips the block's two-byte header. It then fills the matching fields
 * on this object and returns the offset just past the block, so reads can be chained;
 * ReadActivities only walks its block to find the end. Each screen method creates its display
 * object, builds its controls and then writes the first record only when that data exists.
 * Add2Database needs overview to have been read first.
 */
using SmartCardCleaner.DisplayVU;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner
{
    partial class DownloadedVUData
    {
        /// <summary>
        /// After the header the block holds a one-byte count and 82-byte fault records, then a
        /// one-byte count and 83-byte event records, then 9 bytes of overspeed control data. Next
        /// come a count with 31-byte overspeed records and a count with 98-byte time adjustments,
        /// and finally 128 skipped bytes. For example, starting at index 0 with 2 faults and no
        /// other records, the reader returns 2 + 1 + 164 + 1 + 9 + 1 + 1 + 128 = 307.
        /// </summary>
        private int ReadEventsAndFaults(int index)
        {
            int i = index + 2;
            int numberOfFaults = tempVUData[i]; i++;
            // A zero count leaves the field as it was, which is null if it was never set. The
            // screen methods test for null before writing a first record.
            if (numberOfFaults != 0)
            {
                faults = new VUFaultData_[numberOfFaults];
                // A byte loop counter is enough because every count here is read from a single
                // byte, so it is at most 255.
                for (byte fault = 0; fault < numberOfFaults; fault++)
                {
                    faults[fault] = new VUFaultData_();
                    // Skip and Take copy each record's slice into a new array, so the Fill methods
                    // read from offset 0.
                    faults[fault].FillFaultData(tempVUData.Skip(i + fault * 82).Take(82).ToArray());
                }
                i += numberOfFaults * 82;
            }
            int numberOfEvents = tempVUData[i]; i++;
            if (numberOfEvents != 0)
            {
                events = new VUEventData_[numberOfEvents];
                for (byte eventNo = 0; eventNo < numberOfEvents; eventNo++)
                {
                    events[eventNo] = new VUEventData_();
                    events[eventNo].FillEventData(tempVUData.Skip(i + eventNo * 83).Take(83).ToArray());
                }
                i += numberOfEvents * 83;
            }

            // These 4 + 4 + 1 bytes are read whether or not any overspeed records follow.
            Buffer.BlockCopy(tempVUData, i, lastOverSpeedControlTime, 0, 4);
            Buffer.BlockCopy(tempVUData, i + 4, firstOverSpeedSince, 0, 4);
            numberOfOverSpeedSince = tempVUData[i + 8];
            i += 9;
            int numberOfOverSpeeds = tempVUData[i]; i++;
            if (numberOfOverSpeeds != 0)
            {
                overSpeeds = new VUOverSpeedingEventsData_[numberOfOverSpeeds];
                for (byte overSpeed = 0; overSpeed < numberOfOverSpeeds; overSpeed++)
                {
                    overSpeeds[overSpeed] = new VUOverSpeedingEventsData_();
                    overSpeeds[overSpeed].FillOverSpeedData(tempVUData.Skip(i + overSpeed * 31).Take(31).ToArray());
                }
                i += numberOfOverSpeeds * 31;
            }
            int numberOfTimeAdjustments = tempVUData[i]; i++;
            if (numberOfTimeAdjustments != 0)
            {
                timeAdjustments = new VUTimeAdjustmentData_[numberOfTimeAdjustments];
                for (byte timeAdjustment = 0; timeAdjustment < numberOfTimeAdjustments; timeAdjustment++)
                {
                    timeAdjustments[timeAdjustment] = new VUTimeAdjustmentData_();
                    timeAdjustments[timeAdjustment].FillTimeAdjustmentData(tempVUData.Skip(i + timeAdjustment * 98).Take(98).ToArray());
                }
                i += numberOfTimeAdjustments * 98;
            }
            // The 128 bytes that close the block are skipped without being read.
            i += 128;
            return i;
        }
        /// <summary>
        /// Stores nothing and only advances past the activities block. After the header it skips 7
        /// bytes, then reads two-byte big-endian counts. For example, the bytes 0x01 0x02 give 258
        /// card records, so 258 × 129 bytes are skipped.
        /// </summary>
        private int ReadActivities(int index)
        {
            int i = index + 2;
            i += 7;
            int numberOfCardIWRecords = tempVUData[i] * 0x100 + tempVUData[i+1]; i += 2;
            i += numberOfCardIWRecords * 129;
            int numberOfActivityChanges = tempVUData[i] * 0x100 + tempVUData[i + 1]; i += 2;
            i += numberOfActivityChanges * 2;
            // With 3 places, for example, the offset moves by 1 + 84.
            int numberOfPlaces = tempVUData[i]; i++;
            // The place count is one byte and each entry is 28 bytes, unlike the
            // two-byte counts around it.
            i += numberOfPlaces * 28;
            int numberOfSpecificConditions = tempVUData[i] * 0x100 + tempVUData[i + 1]; i += 2;
            // Each specific condition is 5 bytes, and the block then closes with the same 128
            // skipped bytes as the others.
            i += numberOfSpecificConditions * 5;
            i += 128;
            return i;
        }
        /// <summary>
        /// The block holds a fixed 491-byte part, a one-byte count with 98-byte company locks, and
        /// a one-byte count with 31-byte control activities, followed by 128 skipped bytes. Each
        /// skip sits outside its if, and a zero count adds nothing to the offset.
        /// </summary>
        private int ReadOverview(int index)
        {
            int i = index + 2;
            overview = new Overview_();
            overview.FillOverviewData(tempVUData.Skip(i).Take(491).ToArray()); i += 491;
            int numberOfLocks = tempVUData[i]; i++;
            if (numberOfLocks != 0)
            {
                companyLocks = new CompanyLock_[numberOfLocks];
                for (int lockNo = 0; lockNo < numberOfLocks; lockNo++)
                {
                    companyLocks[lockNo] = new CompanyLock_();
                    companyLocks[lockNo].FillCompanyLock(tempVUData.Skip(i + lockNo * 98).Take(98).ToArray());
                }
            }
            i += numberOfLocks * 98;
            int numberOfControls = tempVUData[i]; i++;
            if (numberOfControls != 0)
            {
                controlActivities = new VUControlActivity_[numberOfControls];
                for (int controlNo = 0; controlNo < numberOfControls; controlNo++)
                {
                    controlActivities[controlNo] = new VUControlActivity_();
                    controlActivities[controlNo].FillControlActivityData(tempVUData.Skip(i + controlNo * 31).Take(31).ToArray());
                }
            }
            i += numberOfControls * 31;
            i += 128;
            return i;
        }

        /// <summary>
        /// The detailed speed and activity screens only build their controls and write no record
        /// here.
        /// </summary>
        private void DetailedSpeedScreen()
        {
            displayDetailedSpeed = new DisplayDetailedSpeed(parentForm, this, vuDownloadColor);
            displayDetailedSpeed.CreateDetailedSpeedScreen();
        }
        private void ActivityScreen()
        {
            displayActivity = new DisplayActivities(parentForm, this, vuDownloadColor);
            displayActivity.CreateActivitiesScreen();
        }
        private void CalibrationRecordScreen()
        {
            displayCalibration = new DisplayCalibrationRecord(parentForm, this, vuDownloadColor);
            displayCalibration.CreateCalibrationScreen();
            // Each Write call reads its array or object directly, so it runs only when that data
            // is non-null, and it starts at record 0.
            if (calibrations != null)
            {
                displayCalibration.WriteCalibration(0);
            }
        }
        private void TechnicalDataScreen()
        {
            displayTechnicalData = new DisplayTechnicalData(parentForm, this, vuDownloadColor);
            displayTechnicalData.CreateTechnicalDataScreen();
            if (vuIdentification != null)
            {
                displayTechnicalData.WriteTechnicalData();
            }
        }
        private void TimeAdjustmentScreen()
        {
            displayTimeAdjustment = new DisplayTimeAdjustment(parentForm, this, vuDownloadColor);
            displayTimeAdjustment.CreateTimeAdjustmentScreen();
            if (timeAdjustments != null)
            {
                displayTimeAdjustment.WriteTimeAdjustment(0);
            }
        }
        private void OverSpeedScreen()
        {
            displayOverspeed = new DisplayOverSpeed(parentForm, this, vuDownloadColor);
            displayOverspeed.CreateOverSpeedScreen();
            if (overSpeeds != null)
            {
                displayOverspeed.WriteEvent(0);
            }
        }
        private void EventsDataScreen()
        {
            displayEvents = new DisplayEventsData(parentForm, this, vuDownloadColor);
            displayEvents.CreateEventsScreen();
            if (events != null)
            {
                displayEvents.WriteEvent(0);
            }
        }
        private void FaultsDataScreen()
        {
            displayFaults = new DisplayFaultsData(parentForm, this, vuDownloadColor);
            displayFaults.CreateFaultsScreen();
            if (faults != null)
            {
                displayFaults.WriteFault(0);
            }
        }
        private void controlActivityDataScreen()
        {
            displayControlActivities = new DisplayControlActivities(parentForm, this, vuDownloadColor);
            displayControlActivities.CreateControlActivityScreen();
            if (controlActivities != null)
            {
                displayControlActivities.WriteControlActivity(0);
            }
        }
        private void CompanyLocksDataScreen()
        {
            displayCompanyLocks = new DisplayCompanyLocks(parentForm, this, vuDownloadColor);
            displayCompanyLocks.CreateCompanyLocksScreen();
            if (companyLocks != null)
            {
                displayCompanyLocks.WriteCompanyLock(0);
            }
        }
        private void OverviewScreen()
        {
            displayOverview = new DisplayOverview(parentForm, this, vuDownloadColor);
            displayOverview.CreateOverviewScreen();
            if (overview != null)
            {
                displayOverview.WriteOverview();
            }
        }

        /// <summary>
        /// Records one row per vehicle, keyed by the trimmed registration number together with the
        /// identification number. An existing row gets its download date and date columns updated,
        /// and a new vehicle gets an inserted row. Nothing happens when overview is null.
        /// </summary>
        private void Add2Database()
        {
            if (overview != null)
            {
                string temp;
                string regNumber = f.VehicleRgistrationNumber(overview.vehicleRegistrationIndetification.number)[1];
                // Scans from the end to the first non-space character and cuts just after it, so
                // "AB123   " becomes "AB123". A string of only spaces never breaks out of the loop
                // and stays unchanged.
                for (int i = regNumber.Length - 1; i >= 0; i--)
                {
                    if (regNumber[i] != ' ')
                    {
                        regNumber = regNumber.Substring(0, i + 1);
                        break;
                    }
                }
                string idNumber = f.VehicleIdentificationNumber(overview.vehicleIdentificationNumber);
                uint t = 0;
                // The four download time bytes are combined big-endian, so 00 00 01 00 gives 256.
                t += overview.downloadingTime[0] * 0x100U * 0x100U * 0x100U + overview.downloadingTime[1] * 0x100U * 0x100U;
                t += overview.downloadingTime[2] * 0x100U + overview.downloadingTime[3];
                // All four bytes set to 0xFF is stored as 0 instead.
                if (t == 0xFFFFFFFF)
                {
                    t = 0;
                }
                using SQLiteConnection myConnection = new SQLiteConnection("Data Source=parsAnalyserDatabase.sqlite;Version=3;");
                myConnection.Open();
                temp = "select * from parsAnalyserMassTable where (regNumber like @regNumber and idNumber like @idNumber)";
                SQLiteCommand sqlCommand = new SQLiteCommand(temp, myConnection);
                sqlCommand.Parameters.AddWithValue("@regNumber", regNumber);
                sqlCommand.Parameters.AddWithValue("@idNumber", idNumber);
                SQLiteDataReader reader = sqlCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    //New Updated Data
                    reader.Read();
                    string id = reader["id"].ToString();
                    // A reader left open keeps its read lock after the connection is closed, and the
                    // next download of this vehicle could then not write.
                    reader.Close();
                    temp = "update parsAnalyserMassTable set";
                    temp += " downloadDate = @downloadDate,";
                    temp += " date = @date";
                    // The extra downloadDate condition leaves the row untouched unless the stored
                    // value compares below the new one.
                    temp += " where id = @id and downloadDate < @downloadDate";
                    sqlCommand = new SQLiteCommand(temp, myConnection);
                    sqlCommand.Parameters.AddWithValue("@downloadDate", t.ToString());
                    // The date column holds the same time formatted by TimeReal as yyyy-MM-dd.
                    sqlCommand.Parameters.AddWithValue("@date", f.TimeReal(t, "yyyy-MM-dd"));
                    sqlCommand.Parameters.AddWithValue("@id", id);
                    // ExecuteReader runs the update or insert statement; the returned reader is
                    // not read.
                    reader = sqlCommand.ExecuteReader();
                }
                else
                {
                    temp = "insert into parsAnalyserMassTable (regNumber, idNumber, downloadDate, date) values(";
                    temp += "@regNumber, @idNumber, @downloadDate, @date)";
                    sqlCommand = new SQLiteCommand(temp, myConnection);
                    sqlCommand.Parameters.AddWithValue("@regNumber", regNumber);
                    sqlCommand.Parameters.AddWithValue("@idNumber", idNumber);
                    sqlCommand.Parameters.AddWithValue("@downloadDate", t.ToString());
                    sqlCommand.Parameters.AddWithValue("@date", f.TimeReal(t, "yyyy-MM-dd"));
                    reader = sqlCommand.ExecuteReader();
                }
                myConnection.Close();
            }
        }
    }
}
