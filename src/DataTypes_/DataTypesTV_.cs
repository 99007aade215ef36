/*
 * Unpacks a fixed-layout event record of at least 83 bytes into fields, holding each card identity
 * as one type byte, one issuing-state byte and sixteen number bytes. Time and card buffers exist
 * from construction, so FillEventData copies into them in place.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    internal class VUEventData_
    {
        public byte eventType = 0;
        public byte eventRecordPurpose = 0;
        public byte[] eventBeginTime = new byte[4];
        public byte[] eventEndTime = new byte[4];
        public FullCardNumber_ cardNumberDriverSlotBegin = new FullCardNumber_();
        public FullCardNumber_ cardNumberCoDriverSlotBegin = new FullCardNumber_();
        public FullCardNumber_ cardNumberDriverSlotEnd = new FullCardNumber_();
        public FullCardNumber_ cardNumberCoDriverSlotEnd = new FullCardNumber_();
        public byte similarEventsNumber = 0;

        /// <summary>
        /// Reads fixed offsets with no length check. A null array throws, and a shorter array
        /// throws partway through, after earlier fields were already overwritten.
        /// </summary>
        public void FillEventData(byte[] eventData)
        {
            eventType = eventData[0];
            eventRecordPurpose = eventData[1];
            Buffer.BlockCopy(eventData, 2, eventBeginTime, 0, 4);
            Buffer.BlockCopy(eventData, 6, eventEndTime, 0, 4);

            // Each card block spans 18 bytes, so the blocks begin at 10, 28, 46 and 64.
            cardNumberDriverSlotBegin.cardType = eventData[10];
            cardNumberDriverSlotBegin.cardIssuingMemberState = eventData[11];
            Buffer.BlockCopy(eventData, 12, cardNumberDriverSlotBegin.cardNumber, 0, 16);

            cardNumberCoDriverSlotBegin.cardType = eventData[28];
            cardNumberCoDriverSlotBegin.cardIssuingMemberState = eventData[29];
            Buffer.BlockCopy(eventData, 30, cardNumberCoDriverSlotBegin.cardNumber, 0, 16);

            cardNumberDriverSlotEnd.cardType = eventData[46];
            cardNumberDriverSlotEnd.cardIssuingMemberState = eventData[47];
            Buffer.BlockCopy(eventData, 48, cardNumberDriverSlotEnd.cardNumber, 0, 16);

            cardNumberCoDriverSlotEnd.cardType = eventData[64];
            cardNumberCoDriverSlotEnd.cardIssuingMemberState = eventData[65];
            Buffer.BlockCopy(eventData, 66, cardNumberCoDriverSlotEnd.cardNumber, 0, 16);

            // Offset 82 follows the last card block and is the highest index read.
            similarEventsNumber = eventData[82];


        }
    }

    internal class FullCardNumber_
    {
        public byte cardType = 0;
        public byte cardIssuingMemberState = 0;
        /// <summary>
        /// Sixteen bytes matches FillEventData's copy length; a smaller array would make those
        /// copies throw.
        /// </summary>
        public byte[] cardNumber = new byte[16];
    }
}
