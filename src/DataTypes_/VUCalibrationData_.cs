/*
 * Unpacks a 167-byte calibration record into fields by fixed, contiguous offsets, so each copy
 * starts where the previous field ended. For example, the 36-byte name at offset 1 ends at 36, and
 * the address starts at 37. Every value is kept as raw bytes, and nothing is converted or checked.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUCalibrationData_
    {
        public byte calibrationPurpose;
        public byte[] workshopName = new byte[36];              // CodePage + Name
        public byte[] workshopAddress = new byte[36];           // CodePage + Address
        public FullCardNumber_ workshopCardNumber = new FullCardNumber_();
        public byte[] workshopCardExpiryDate = new byte[4];
        public byte[] vehicleIdentificationNumber = new byte[17];
        public VehicleRegistration_ vehicleRegistrationIdentification = new VehicleRegistration_();
        public byte[] wVehicleCharacteristicConstant = new byte[2];
        public byte[] kConstantOfRecordingEquipment = new byte[2];
        public byte[] lTyreCircumference = new byte[2];
        public byte[] tyreSize = new byte[15];
        public byte authorisedSpeed;
        public byte[] oldOdometerValue = new byte[3];
        public byte[] newOdometerValue = new byte[3];
        public byte[] oldTimeValue = new byte[4];
        public byte[] newTimeValue = new byte[4];
        public byte[] nextCalibrationDate = new byte[4];
        /// <summary>
        /// Reads only bytes 0 through 166. A shorter input throws partway, with the earlier fields
        /// already overwritten. Every field array, including the nested ones, is reused in place on
        /// repeated calls.
        /// </summary>
        public void FillVUCalibrationData(byte[] calibrationData)
        {
            calibrationPurpose = calibrationData[0];
            Buffer.BlockCopy(calibrationData, 1, workshopName, 0, 36);
            Buffer.BlockCopy(calibrationData, 37, workshopAddress, 0, 36);
            // Bytes 73 to 90 hold the workshop card number: the type, the issuing state, then 16
            // number bytes copied into the nested array.
            workshopCardNumber.cardType = calibrationData[73];
            workshopCardNumber.cardIssuingMemberState = calibrationData[74];
            Buffer.BlockCopy(calibrationData, 75, workshopCardNumber.cardNumber, 0, 16);
            Buffer.BlockCopy(calibrationData, 91, workshopCardExpiryDate, 0, 4);
            Buffer.BlockCopy(calibrationData, 95, vehicleIdentificationNumber, 0, 17);

            // The registration takes 15 bytes, 112 to 126: one nation byte, then a 14-byte number.
            vehicleRegistrationIdentification.nation = calibrationData[112];
            Buffer.BlockCopy(calibrationData, 113, vehicleRegistrationIdentification.number, 0, 14);

            Buffer.BlockCopy(calibrationData, 127, wVehicleCharacteristicConstant, 0, 2);
            Buffer.BlockCopy(calibrationData, 129, kConstantOfRecordingEquipment, 0, 2);
            Buffer.BlockCopy(calibrationData, 131, lTyreCircumference, 0, 2);
            Buffer.BlockCopy(calibrationData, 133, tyreSize, 0, 15);
            // Speed is a single byte at 148, so the odometer fields start at 149. Each odometer
            // value is 3 bytes, at 149 to 151 and 152 to 154.
            authorisedSpeed = calibrationData[148];
            Buffer.BlockCopy(calibrationData, 149, oldOdometerValue, 0, 3);
            Buffer.BlockCopy(calibrationData, 152, newOdometerValue, 0, 3);
            Buffer.BlockCopy(calibrationData, 155, oldTimeValue, 0, 4);
            Buffer.BlockCopy(calibrationData, 159, newTimeValue, 0, 4);
            // This last field ends at byte 166, which fixes the minimum input length at 167.
            Buffer.BlockCopy(calibrationData, 163, nextCalibrationDate, 0, 4);
        }
    }
}
