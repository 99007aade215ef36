/*
 * Unpacks one 10-byte place record. The entry time is at offsets 0–3, the type, country and region
 * at 4–6, and the odometer at 7–9, so the read order differs from the declaration order.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class Places_
    {
        public byte[] vehicleOdometerValue = new byte[3];
        public byte[] entryTime = new byte[4];
        public byte entryTypeDailyWorkPeriod;
        public byte dailyWorkPeriodCountry;
        public byte dailyWorkPeriodRegion;

        public void FillPlaces(byte[] placesData)
        {
            Buffer.BlockCopy(placesData, 0, entryTime, 0, 4);
            entryTypeDailyWorkPeriod = placesData[4];
            dailyWorkPeriodCountry = placesData[5];
            dailyWorkPeriodRegion = placesData[6];
            Buffer.BlockCopy(placesData, 7, vehicleOdometerValue, 0, 3);
        }
    }
}
