/*
 * Unpacks one fixed-layout company lock record into its fields by copying fixed byte offsets. The
 * record holds two 4-byte times, a 36-byte name, a 36-byte address, and then the company card
 * number.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class CompanyLock_
    {
        public byte[] lockInTime = new byte[4];
        public byte[] lockOutTime = new byte[4];
        public byte[] companyName = new byte[36];
        public byte[] companyAddress = new byte[36];
        public FullCardNumber_ companyCardNumber = new FullCardNumber_();
        
        /// <summary>
        /// Reads bytes 0–97 of the record, so the input must be at least 98 bytes long; a shorter
        /// array makes Buffer.BlockCopy or the indexer throw.
        /// </summary>
        public void FillCompanyLock(byte[] companyLock)
        {
            Buffer.BlockCopy(companyLock, 0, lockInTime, 0, 4);
            Buffer.BlockCopy(companyLock, 4, lockOutTime, 0, 4);
            Buffer.BlockCopy(companyLock, 8, companyName, 0, 36);
            Buffer.BlockCopy(companyLock, 44, companyAddress, 0, 36);
            companyCardNumber.cardType = companyLock[80];
            companyCardNumber.cardIssuingMemberState = companyLock[81];
            Buffer.BlockCopy(companyLock, 82, companyCardNumber.cardNumber, 0, 16);

        }

    }
}
