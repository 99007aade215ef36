/*
 * Copies fixed-offset byte ranges from one record array into preallocated arrays and single-byte
 * fields of holder objects. Each Fill method overwrites its holder in place, so one instance can
 * be refilled from a new record.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUCardIWData_
    {
        public CardHolderName_ cardHolderName = new CardHolderName_();
        public FullCardNumber_ fullCardNumber = new FullCardNumber_();
        public byte[] cardExpiryDate = new byte[4];
        public byte[] cardInsertionTime = new byte[4];
        public byte[] vehicleOdometerValueAtInsertion = new byte[3];
        public byte cardSlotNumber;
        public byte[] cardWithdrawalTime = new byte[4];
        public byte[] vehicleOdometerValueAtWithdrawal = new byte[3];
        public PreviousVehicleInfo_ previousVehicleInfo = new PreviousVehicleInfo_();
        public byte manualInputFlag;

        /// <summary>
        /// Fields lie back to back with no gaps: 0-35, 36-71, 72, 73, 74-89, 90-93, 94-97, 98-100,
        /// 101, 102-105, 106-108, 109, 110-123, 124-127 and 128, so the input must hold at least
        /// 129 bytes. A shorter array makes Buffer.BlockCopy throw ArgumentException or the index
        /// read throw IndexOutOfRangeException, with earlier fields already overwritten.
        /// </summary>
        public void FillCardIWData(byte[] cardIWData)
        {
            Buffer.BlockCopy(cardIWData,     0, cardHolderName.surname, 0, 36);
            Buffer.BlockCopy(cardIWData,    36, cardHolderName.firstNames, 0, 36);
            fullCardNumber.cardType = cardIWData[72];
            fullCardNumber.cardIssuingMemberState = cardIWData[73];
            Buffer.BlockCopy(cardIWData,     74, fullCardNumber.cardNumber, 0, 16);
            Buffer.BlockCopy(cardIWData,     90, cardExpiryDate, 0, 4);
            Buffer.BlockCopy(cardIWData,     94, cardInsertionTime, 0, 4);
            Buffer.BlockCopy(cardIWData,     98, vehicleOdometerValueAtInsertion, 0, 3);
            cardSlotNumber = cardIWData[101];
            Buffer.BlockCopy(cardIWData,    102, cardWithdrawalTime, 0, 4);
            Buffer.BlockCopy(cardIWData,    106, vehicleOdometerValueAtWithdrawal, 0, 3);
            previousVehicleInfo.vehicleRegistrationIdentification.nation = cardIWData[109];
            Buffer.BlockCopy(cardIWData,    110, previousVehicleInfo.vehicleRegistrationIdentification.number, 0, 14);
            Buffer.BlockCopy(cardIWData,    124, previousVehicleInfo.cardWithdrawalTime, 0, 4);
            manualInputFlag = cardIWData[128];
        }
    }

    class CurrentUsage_
    {
        public byte[] sessionOpenTime = new byte[4];
        public VehicleRegistration_ sessionOpenVehicle = new VehicleRegistration_();

        /// <summary>
        /// Bytes 0-3 go to the open time, byte 4 to the nation and 5-18 to the number, so the input
        /// needs at least 19 bytes.
        /// </summary>
        public void FillCurrentUsage(byte[] currentUsageData)
        {
            Buffer.BlockCopy(currentUsageData, 0, sessionOpenTime, 0, 4);
            sessionOpenVehicle.nation = currentUsageData[4];
            Buffer.BlockCopy(currentUsageData, 5, sessionOpenVehicle.number, 0, 14);
        }
    }

    class CardHolderName_
    {
        public byte[] surname = new byte[36];
        public byte[] firstNames = new byte[36];
    }

}
