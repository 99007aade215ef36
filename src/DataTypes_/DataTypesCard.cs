/*
 * Unpacks fixed-layout byte blocks into objects whose arrays are preallocated to each field's
 * size. Each Fill method copies bytes from a caller-supplied buffer at hard-coded offsets and
 * reads single-byte fields directly. Nothing is converted or validated: names, dates and counts
 * stay raw bytes for other code to interpret. Each buffer must reach at least its last offset plus
 * length, or Buffer.BlockCopy throws ArgumentException. Calling Fill again overwrites the same
 * arrays in place.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class WorkshopCardHolderIdentification_
    {
        public CardHolderName_ cardHolderName = new CardHolderName_();
        public byte[] workshopName=new byte[36];
        public byte[] workshopAddress = new byte[36];
        public byte[] cardHolderPreferredLanguage=new byte[2];

        /// <summary>
        /// Reads 146 bytes: two 36-byte workshop fields at 0 and 36, the holder's surname and first
        /// names at 72 and 108, then a 2-byte language code at 144. The surname and firstNames
        /// arrays inside cardHolderName must each hold at least 36 bytes.
        /// </summary>
        public void FillWorkshopCardHolderIdentification(byte[] holderData)
        {
            Buffer.BlockCopy(holderData, 0, workshopName, 0, 36);
            Buffer.BlockCopy(holderData, 36, workshopAddress, 0, 36);

            Buffer.BlockCopy(holderData, 72, cardHolderName.surname, 0, 36);
            Buffer.BlockCopy(holderData, 108, cardHolderName.firstNames, 0, 36);

            Buffer.BlockCopy(holderData, 144, cardHolderPreferredLanguage, 0, 2);
        }
    }

    class VUFaultData_
    {
        public byte faultType;
        public byte faultRecordPurpose;
        public byte[] faultBeginTime = new byte[4];
        public byte[] faultEndTime = new byte[4];
        public FullCardNumber_ cardNumberDriverSlotBegin = new FullCardNumber_();
        public FullCardNumber_ cardNumberCoDriverSlotBegin = new FullCardNumber_();
        public FullCardNumber_ cardNumberDriverSlotEnd = new FullCardNumber_();
        public FullCardNumber_ cardNumberCoDriverSlotEnd = new FullCardNumber_();

        /// <summary>
        /// Reads 82 bytes: type and purpose in bytes 0 and 1, two 4-byte times at 2 and 6, then
        /// four 18-byte card blocks. Each block is card type, issuing state and a 16-byte number,
        /// so block k starts at 10 + 18k. For example, the co-driver end block starts at 10 + 54 =
        /// 64 and reads type 64, state 65 and number 66 to 81.
        /// </summary>
        public void FillFaultData(byte[] faultData)
        {
            faultType = faultData[0]; faultRecordPurpose=faultData[1];
            Buffer.BlockCopy(faultData, 2, faultBeginTime, 0, 4);
            Buffer.BlockCopy(faultData, 6, faultEndTime, 0, 4);

            cardNumberDriverSlotBegin.cardType = faultData[10];
            cardNumberDriverSlotBegin.cardIssuingMemberState = faultData[11];
            Buffer.BlockCopy(faultData, 12, cardNumberDriverSlotBegin.cardNumber, 0, 16);

            cardNumberCoDriverSlotBegin.cardType = faultData[28];
            cardNumberCoDriverSlotBegin.cardIssuingMemberState = faultData[29];
            Buffer.BlockCopy(faultData, 30, cardNumberCoDriverSlotBegin.cardNumber, 0, 16);

            cardNumberDriverSlotEnd.cardType = faultData[46];
            cardNumberDriverSlotEnd.cardIssuingMemberState = faultData[47];
            Buffer.BlockCopy(faultData, 48, cardNumberDriverSlotEnd.cardNumber, 0, 16);

            cardNumberCoDriverSlotEnd.cardType = faultData[64];
            cardNumberCoDriverSlotEnd.cardIssuingMemberState = faultData[65];
            Buffer.BlockCopy(faultData, 66, cardNumberCoDriverSlotEnd.cardNumber, 0, 16);
        }
    }

    class CardIdentification_
    {
        public byte cardIssuingMemberState;
        public byte[] cardNumber = new byte[16];
        public byte[] cardIssuingAuthorityName = new byte[36];
        public byte[] cardIssueDate = new byte[4];
        public byte[] cardValidityBegin = new byte[4];
        public byte[] cardExpiryDate = new byte[4];

        /// <summary>
        /// Reads 65 bytes: the state byte at 0, then number, authority name and three 4-byte dates
        /// laid end to end from offset 1, with the expiry date ending at byte 64.
        /// </summary>
        public void FillCardIdentification(byte[] cardIdentificationData)
        {
            cardIssuingMemberState = cardIdentificationData[0];

            Buffer.BlockCopy(cardIdentificationData, 1, cardNumber, 0, 16);
            Buffer.BlockCopy(cardIdentificationData, 17, cardIssuingAuthorityName, 0, 36);
            Buffer.BlockCopy(cardIdentificationData, 53, cardIssueDate, 0, 4);
            Buffer.BlockCopy(cardIdentificationData, 57, cardValidityBegin, 0, 4);
            Buffer.BlockCopy(cardIdentificationData, 61, cardExpiryDate, 0, 4);
        }
    }

    class ApplicationIdentificationDriverCard_
    {
        public byte typeOfTachographCardId;
        public byte[] cardStructureVersion = new byte[2];
        public byte noOfEventsPerType;
        public byte noOfFaultsPerType;
        public byte[] activityStructureLength = new byte[2];
        public byte[] noOfCardVehicleRecords = new byte[2];
        public byte noOfCardPlaceRecords;

        /// <summary>
        /// Reads 10 bytes. The three 2-byte values at offsets 1, 5 and 7 are copied as byte pairs
        /// with no byte order applied, so callers must combine them.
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

        }

    }
}
