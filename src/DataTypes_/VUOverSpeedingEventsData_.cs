/*
 * Unpacks one over-speeding event record into these fields, including a nested FullCardNumber_.
 * The source array must hold at least 31 bytes.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUOverSpeedingEventsData_
    {
        public byte eventType, eventRecordPurpose;
        public byte[] eventBeginTime = new byte[4], eventEndTime = new byte[4];
        public byte maxSpeedValue, averageSpeedValue;
        public FullCardNumber_ cardNumberDriverSlotBegin = new FullCardNumber_();
        public byte similarEventsNumber;

        public void FillOverSpeedData(byte[] overSpeedData)
        {
            eventType = overSpeedData[0];
            eventRecordPurpose = overSpeedData[1];
            Buffer.BlockCopy(overSpeedData, 2, eventBeginTime, 0, 4);
            Buffer.BlockCopy(overSpeedData, 6, eventEndTime, 0, 4);
            maxSpeedValue = overSpeedData[10];
            averageSpeedValue = overSpeedData[11];
            // Offsets 12 to 29 hold the card: type, issuing member state, then 16 number bytes. So
            // cardNumberDriverSlotBegin.cardNumber must hold at least 16 bytes.
            cardNumberDriverSlotBegin.cardType = overSpeedData[12];
            cardNumberDriverSlotBegin.cardIssuingMemberState = overSpeedData[13];
            Buffer.BlockCopy(overSpeedData, 14, cardNumberDriverSlotBegin.cardNumber, 0, 16);
            similarEventsNumber = overSpeedData[30];
        }
    }
}
