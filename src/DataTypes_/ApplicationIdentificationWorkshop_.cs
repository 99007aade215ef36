/*
 * Unpacks an 11-byte application identification record into fields by fixed offsets. Single-byte
 * values are stored directly, and two-byte values are copied as raw bytes with no byte-order
 * conversion or range check.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class ApplicationIdentificationWorkshop_
    {
        public byte typeOfTachographCardId;
        public byte[] cardStructureVersion = new byte[2];
        public byte noOfEventsPerType;
        public byte noOfFaultsPerType;
        public byte[] activityStructureLength = new byte[2];
        public byte[] noOfCardVehicleRecords = new byte[2];
        public byte noOfCardPlaceRecords;
        public byte noOfCalibrationRecords;

        /// <summary>
        /// Reads only offsets 0 through 10 and ignores any bytes after them. An input shorter than
        /// 11 bytes throws partway, with the earlier fields already overwritten. Calling it again
        /// overwrites the same arrays in place.
        /// </summary>
        public void FillApplicationIdentification(byte[] applicationIdentificationData)
        {
            typeOfTachographCardId = applicationIdentificationData[0];
            Buffer.BlockCopy(applicationIdentificationData, 1, cardStructureVersion, 0, 2);
            noOfEventsPerType = applicationIdentificationData[3];
            noOfFaultsPerType = applicationIdentificationData[4];
            Buffer.BlockCopy(applicationIdentificationData, 5, activityStructureLength, 0, 2);
            Buffer.BlockCopy(applicationIdentificationData, 7, noOfCardVehicleRecords, 0, 2);
            noOfCardPlaceRecords = applicationIdentificationData[9];
            noOfCalibrationRecords = applicationIdentificationData[10];
        }
    }
}
