/*
 * Parses fixed-layout byte records into field objects: each Fill method copies single bytes
 * directly and multi-byte fields with Buffer.BlockCopy at fixed offsets. The multi-byte values
 * stay as raw byte arrays and are not converted to numbers or text. The caller must pass an array
 * at least as long as the layout, which is 28 bytes for a place, 24 for an event and 5 for
 * application identification. A shorter array makes the indexer or BlockCopy throw partway
 * through, leaving the object partly filled.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUPlaceDailyWorkPeriodData_
    {
        public FullCardNumber_ fullCardNumber = new FullCardNumber_();
        public byte[] entryTime = new byte[4];
        public byte entryTypeDailyWorkPeriod;
        public byte dailyWorkPeriodCountry;
        public byte dailyWorkPeriodRegion;
        public byte[] vehicleOdometerValue = new byte[3];
        /// <summary>
        /// Layout: byte 0 card type, 1 member state, 2–17 card number, 18–21 entry time, 22 entry
        /// type, 23 country, 24 region, 25–27 odometer.
        /// </summary>
        public void FillPlaces(byte[] placeData)
        {
            fullCardNumber.cardType = placeData[0];
            fullCardNumber.cardIssuingMemberState = placeData[1];
            // Needs fullCardNumber.cardNumber to hold at least 16 bytes, or BlockCopy throws.
            Buffer.BlockCopy(placeData, 2, fullCardNumber.cardNumber, 0, 16);//16
            Buffer.BlockCopy(placeData, 18, entryTime, 0, 4);// 4
            entryTypeDailyWorkPeriod = placeData[22];
            dailyWorkPeriodCountry = placeData[23];
            dailyWorkPeriodRegion = placeData[24];
            Buffer.BlockCopy(placeData, 25, vehicleOdometerValue, 0, 3);//3
        }
    }

    class EventData_
    {
        public byte eventType;
        public byte[] eventBeginTime = new byte[4];
        public byte[] eventEndTime = new byte[4];
        public VehicleRegistration_ eventVehicleRegistration = new VehicleRegistration_();// 15 byte
        /// <summary>
        /// Layout: byte 0 type, 1–4 begin time, 5–8 end time, 9 nation, 10–23 registration number.
        /// </summary>
        public void FillEventData(byte[] eventData)
        {
            eventType = eventData[0];// 1 byte
            Buffer.BlockCopy(eventData, 1, eventBeginTime, 0, 4);// 4 byte
            Buffer.BlockCopy(eventData, 5, eventEndTime, 0, 4); //4 byte
            eventVehicleRegistration.nation = eventData[9]; //1 byte
            // The destination registration number array must hold at least 14 bytes.
            Buffer.BlockCopy(eventData, 10, eventVehicleRegistration.number, 0, 14); //14 byte
        }//24
    }

    class ApplicationIdentificationControl_
    {
        public byte typeOfTachographCardId;
        public byte[] cardStructureVersion = new byte[2];
        public byte[] noOfControlActivityRecords = new byte[2];
        /// <summary>
        /// Layout: byte 0 card type id, 1–2 structure version, 3–4 record count, both kept as raw
        /// byte pairs.
        /// </summary>
        public void FillApplicationIdentification(byte[] applicationIdentificationData)
        {
            typeOfTachographCardId = applicationIdentificationData[0];
            Buffer.BlockCopy(applicationIdentificationData, 1, cardStructureVersion, 0, 2); // 2 byte
            Buffer.BlockCopy(applicationIdentificationData, 3, noOfControlActivityRecords, 0, 2); // 2 byte
        }// 5
    }
}
