/*
 * Unpacks a 31-byte control activity record into its fields: a type byte, a four-byte time, a
 * control card number and two four-byte download period bounds.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUControlActivity_
    {
        public byte[] controlTime = new byte[4];
        public byte controlType;
        public FullCardNumber_ controlCardNumber = new FullCardNumber_();
        public byte[] downloadPeriodBegin = new byte[4];
        public byte[] downloadPeriodEnd = new byte[4];

        public void FillControlActivityData(byte[] controlActivityData)
        {
            // In the buffer the type byte comes before the time, unlike the field order above. The
            // card number takes bytes 5 to 22 (type, issuing state, then 16 bytes), so the input
            // must hold at least 31 bytes or the copies throw.
            controlType = controlActivityData[0];
            Buffer.BlockCopy(controlActivityData, 1, controlTime, 0, 4);
            controlCardNumber.cardType = controlActivityData[5];
            controlCardNumber.cardIssuingMemberState = controlActivityData[6];
            Buffer.BlockCopy(controlActivityData, 7, controlCardNumber.cardNumber, 0, 16);
            Buffer.BlockCopy(controlActivityData, 23, downloadPeriodBegin, 0, 4);
            Buffer.BlockCopy(controlActivityData, 27, downloadPeriodEnd, 0, 4);
        }
    }
}
