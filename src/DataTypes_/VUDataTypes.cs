/*
 * Holds fixed-layout records read from raw byte arrays. Each Fill method copies fixed byte ranges
 * of its input, in order, into its own fields or into nested objects created with the record. The
 * offsets are hard-coded, so a shorter input makes Buffer.BlockCopy throw ArgumentException or an
 * index read throw IndexOutOfRangeException, and bytes past the layout are ignored. The arrays are
 * allocated at their layout size and are overwritten in place, not replaced, on each fill.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    /// <summary>
    /// Has no fill method of its own, only two preallocated 4-byte arrays.
    /// </summary>
    class VUSoftwareIdentification_
    {
        public byte[] vuSoftwareVersion = new byte[4];
        public byte[] vuSoftInstallationDate = new byte[4];
    }

    class ICC_
    {
        public byte clockStop;
        public byte[] cardExtendedSerialNumber = new byte[8];
        public byte[] cardApprovalNumber = new byte[8];
        public byte cardPersonaliserId;
        public byte[] embedderIcAssemblerId = new byte[5];
        public byte[] icIdentifier = new byte[2];

        /// <summary>
        /// Needs at least 25 bytes: the byte at 0, 8 bytes each from offsets 1 and 9, one byte at
        /// 17, then 5 bytes from 18 and 2 from 23, ending at offset 24.
        /// </summary>
        public void FillICC(byte[] iccData)
        {
            clockStop = iccData[0];
            Buffer.BlockCopy(iccData, 1, cardExtendedSerialNumber, 0, 8);
            Buffer.BlockCopy(iccData, 9, cardApprovalNumber, 0, 8);
            cardPersonaliserId = iccData[17];
            Buffer.BlockCopy(iccData, 18, embedderIcAssemblerId, 0, 5);
            Buffer.BlockCopy(iccData, 23, icIdentifier, 0, 2);
        }
    }

    class FaultData_
    {
        public byte faultType;
        public byte[] faultBeginTime = new byte[4];
        public byte[] faultEndTime = new byte[4];
        public VehicleRegistration_ faultVehicleRegistration = new VehicleRegistration_();

        /// <summary>
        /// Reads 24 bytes: the type at 0, two 4-byte times from 1 and 5, then the nation byte at 9
        /// and 14 number bytes from 10 to 23, both written into the registration object created
        /// with this record.
        /// </summary>
        public void FillFaultData(byte[] faultData)
        {
            faultType = faultData[0];
            Buffer.BlockCopy(faultData, 1, faultBeginTime, 0, 4);
            Buffer.BlockCopy(faultData, 5, faultEndTime, 0, 4);
            faultVehicleRegistration.nation = faultData[9];
            Buffer.BlockCopy(faultData, 10, faultVehicleRegistration.number, 0, 14);
        }
    }

    class DrivingLicenceInfo_
    {
        public byte[] drivingLicenceIssuingAuthorityName = new byte[36];
        public byte drivingLicenceIssuingNation;
        public byte[] drivingLicenceNumber = new byte[16];

        /// <summary>
        /// Needs 53 bytes: a 36-byte authority name, the nation byte at offset 36 and a 16-byte
        /// number from 37 to 52.
        /// </summary>
        public void FillDrivingLicenceInfo(byte[] drivingLicenceInfo)
        {
            Buffer.BlockCopy(drivingLicenceInfo, 0, drivingLicenceIssuingAuthorityName, 0, 36);
            drivingLicenceIssuingNation = drivingLicenceInfo[36];
            Buffer.BlockCopy(drivingLicenceInfo, 37, drivingLicenceNumber, 0, 16);
        }
    }

    class DriverCardHolderIdentification_
    {
        public CardHolderName_ cardHolderName = new CardHolderName_();
        public byte[] cardHolderBirthDate = new byte[4];
        public byte[] cardHolderPreferredLanguage = new byte[2];
        
        /// <summary>
        /// Needs 78 bytes: the two 36-byte name blocks go into the cardHolderName object, then 4
        /// birth-date bytes from 72 and 2 language bytes from 76.
        /// </summary>
        public void FillDriverCardHolderIdentification(byte[] holderData)
        {
            Buffer.BlockCopy(holderData, 0, cardHolderName.surname, 0, 36);
            Buffer.BlockCopy(holderData, 36, cardHolderName.firstNames, 0, 36);
            Buffer.BlockCopy(holderData, 72, cardHolderBirthDate, 0, 4);
            Buffer.BlockCopy(holderData, 76, cardHolderPreferredLanguage, 0, 2);
        }
    }

    class CompanyActivityData_
    {
        public byte companyActivityType;
        public byte[] companyActivityTime = new byte[4];
        public FullCardNumber_ cardNumberInformation = new FullCardNumber_();
        public VehicleRegistration_ vehicleRegistrationInformation = new VehicleRegistration_();
        public byte[] downloadPeriodBegin = new byte[4];
        public byte[] downloadPeriodEnd = new byte[4];
        
        /// <summary>
        /// Needs 46 bytes: offsets 5-22 fill the card number object (type, member state, 16 number
        /// bytes), 23-37 fill the registration object, and the two 4-byte period bounds start at 38
        /// and 42.
        /// </summary>
        public void FillCompanyActivityData(byte[] companyActivityData)
        {
            companyActivityType = companyActivityData[0];
            Buffer.BlockCopy(companyActivityData, 1, companyActivityTime, 0, 4);
            cardNumberInformation.cardType = companyActivityData[5];
            cardNumberInformation.cardIssuingMemberState = companyActivityData[6];
            Buffer.BlockCopy(companyActivityData, 7, cardNumberInformation.cardNumber, 0, 16);
            vehicleRegistrationInformation.nation = companyActivityData[23];
            Buffer.BlockCopy(companyActivityData, 24, vehicleRegistrationInformation.number, 0, 14);
            Buffer.BlockCopy(companyActivityData, 38, downloadPeriodBegin, 0, 4);
            Buffer.BlockCopy(companyActivityData, 42, downloadPeriodEnd, 0, 4);
        }
    }
}
