/*
 * Splits one fixed-layout time adjustment record into its parts: the old and new time, the
 * workshop name and address, and the workshop card's full number.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUTimeAdjustmentData_
    {
        public byte[] oldTimeValue = new byte[4];
        public byte[] newTimeValue = new byte[4];
        public byte[] workshopName = new byte[36];
        public byte[] workshopAddress = new byte[36];
        public FullCardNumber_ workshopCardNumber = new FullCardNumber_();
        /// <summary>
        /// Input needs at least 98 bytes. Offsets 0, 4, 8 and 44 hold the two times, the name and
        /// the address, byte 80 holds the card type, byte 81 the issuing state, and bytes 82 to 97
        /// the card number.
        /// </summary>
        public void FillTimeAdjustmentData(byte[] timeAdjustmentData)
        {
            Buffer.BlockCopy(timeAdjustmentData, 0, oldTimeValue, 0, 4);
            Buffer.BlockCopy(timeAdjustmentData, 4, newTimeValue, 0, 4);
            Buffer.BlockCopy(timeAdjustmentData, 8, workshopName, 0, 36);
            Buffer.BlockCopy(timeAdjustmentData, 44, workshopAddress, 0, 36);
            workshopCardNumber.cardType = timeAdjustmentData[80];
            workshopCardNumber.cardIssuingMemberState = timeAdjustmentData[81];
            Buffer.BlockCopy(timeAdjustmentData, 82, workshopCardNumber.cardNumber, 0, 16);
        }

    }
}
