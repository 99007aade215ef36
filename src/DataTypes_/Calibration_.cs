/*
 * Unpacks one calibration record from a raw byte array. FillCalibration copies each field from
 * fixed, back-to-back offsets into arrays that are already allocated, so calling it again on the
 * same instance overwrites the previous values.
 */
namespace SmartCardCleaner.DataTypes_
{
    class Calibration_
    {
        public byte calibrationPurpose;
        /// <summary>
        /// Each array length matches the byte count FillCalibration copies into it. BlockCopy
        /// writes into these existing arrays, so shrinking one makes its copy throw.
        /// </summary>
        public byte[] vehicleIdentificationNumber = new byte[17];
        public VehicleRegistration_ vehicleRegistration = new VehicleRegistration_();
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
        public byte[] vuPartNumber = new byte[16];
        public byte[] vuSerialNumber = new byte[8];
        public byte[] sensorSerialNumber = new byte[8];

        /// <summary>
        /// The method fills in calibration values.
        /// </summary>
        /// <param name="calibrationData">Calibration raw data.</param>
        public void FillCalibration(byte[] calibrationData)
        {
            // Offsets run contiguously from 0 to 104, so calibrationData needs at least 105 bytes;
            // for example, tyreSize spans 39 to 53, so the speed byte sits at 54.
            calibrationPurpose = calibrationData[0];
            System.Buffer.BlockCopy(calibrationData, 1, vehicleIdentificationNumber, 0, 17);
            // The registration takes offsets 18 to 32: a nation byte, then a 14-byte number, so
            // vehicleRegistration.number must hold at least 14 bytes.
            vehicleRegistration.nation = calibrationData[18];
            System.Buffer.BlockCopy(calibrationData, 19, vehicleRegistration.number, 0, 14);
            System.Buffer.BlockCopy(calibrationData, 33, wVehicleCharacteristicConstant, 0, 2);
            System.Buffer.BlockCopy(calibrationData, 35, kConstantOfRecordingEquipment, 0, 2);
            System.Buffer.BlockCopy(calibrationData, 37, lTyreCircumference, 0, 2);
            System.Buffer.BlockCopy(calibrationData, 39, tyreSize, 0, 15);
            authorisedSpeed = calibrationData[54];
            System.Buffer.BlockCopy(calibrationData, 55, oldOdometerValue, 0, 3);
            System.Buffer.BlockCopy(calibrationData, 58, newOdometerValue, 0, 3);
            System.Buffer.BlockCopy(calibrationData, 61, oldTimeValue, 0, 4);
            System.Buffer.BlockCopy(calibrationData, 65, newTimeValue, 0, 4);
            System.Buffer.BlockCopy(calibrationData, 69, nextCalibrationDate, 0, 4);
            System.Buffer.BlockCopy(calibrationData, 73, vuPartNumber, 0, 16);
            System.Buffer.BlockCopy(calibrationData, 89, vuSerialNumber, 0, 8);
            System.Buffer.BlockCopy(calibrationData, 97, sensorSerialNumber, 0, 8);
        }
    }
}
