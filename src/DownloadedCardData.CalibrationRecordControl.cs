/*
 * Decides whether a calibration record holds any data by comparing each field with its blank
 * filler. Text-like fields are compared with 0x20 and numeric, date and serial fields with 0x00.
 * It returns true at the first byte that differs and false only when every checked byte is blank.
 */
using SmartCardCleaner.Language;
using SmartCardCleaner.DataTypes_;

namespace SmartCardCleaner
{
    partial class DownloadedCardData 
    {
        #region CALIBRATION
        /// <summary>
        /// calibrationData must be non-null. Each loop bound is fixed per field, e.g. 17 bytes of
        /// vehicleIdentificationNumber and 15 of tyreSize, so every array must be at least that
        /// long or the indexer throws.
        /// </summary>
        private bool CalibrationRecordControl(Calibration_ calibrationData)
        {
            if (calibrationData.calibrationPurpose != 0x00) return true;
            for (int j = 0; j < 17; j++) if (calibrationData.vehicleIdentificationNumber[j] != 0x20) return true;
            if (calibrationData.vehicleRegistration.nation != 0x00) return true;
            // Starts at index 1, so byte 0 of the registration number is never compared. A record
            // whose only non-blank byte is number[0] still counts as empty.
            for (int j = 1; j < 14; j++) if (calibrationData.vehicleRegistration.number[j] != 0x20) return true;
            for (int i = 0; i < 2; i++) if (calibrationData.wVehicleCharacteristicConstant[i] != 0x00) return true;
            for (int i = 0; i < 2; i++) if (calibrationData.kConstantOfRecordingEquipment[i] != 0x00) return true;
            for (int i = 0; i < 2; i++) if (calibrationData.lTyreCircumference[i] != 0x00) return true;
            for (int j = 0; j < 15; j++) if (calibrationData.tyreSize[j] != 0x20) return true;
            if (calibrationData.authorisedSpeed != 0x00) return true;
            for (int i = 0; i < 3; i++) if (calibrationData.oldOdometerValue[i] != 0x00) return true;
            for (int i = 0; i < 3; i++) if (calibrationData.newOdometerValue[i] != 0x00) return true;
            for (int i = 0; i < 4; i++) if (calibrationData.oldTimeValue[i] != 0x00) return true;
            for (int i = 0; i < 4; i++) if (calibrationData.newTimeValue[i] != 0x00) return true;
            for (int i = 0; i < 4; i++) if (calibrationData.nextCalibrationDate[i] != 0x00) return true;
            for (int i = 0; i < 16; i++) if (calibrationData.vuPartNumber[i] != 0x20) return true;
            for (int i = 0; i < 8; i++) if (calibrationData.vuSerialNumber[i] != 0x00) return true;
            for (int i = 0; i < 8; i++) if (calibrationData.sensorSerialNumber[i] != 0x00) return true;
            // Reached only when every compared byte matched its filler, so the record is treated
            // as empty.
            return false;
        }
        #endregion
    }
}
