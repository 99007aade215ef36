/*
 * Holds fixed-size raw byte buffers for a vehicle unit's identification and for the identification
 * of its paired motion sensor. Each array is preallocated to its field width, so code that fills
 * them can copy straight in without resizing.
 */
namespace SmartCardCleaner.DataTypes_
{
    class TechnicalData_
    {
        public byte[] vuManufacturerName = new byte[36];
        public byte[] vuManufacturerAddress = new byte[36];
        public byte[] vuPartNumber = new byte[16];
        public byte[] vuSerialNumber = new byte[8];
        public byte[] vuSoftwareVersion = new byte[4];
        public byte[] vuSoftInstallationDate = new byte[4];
        public byte[] vuManufacturingDate = new byte[4];
        public byte[] vuApprovalNumber = new byte[8];

        public byte[] sensorSerialNumber = new byte[8];
        public byte[] sensorApprovalNumber = new byte[8];
        public byte[] sensorPairingDateFirst = new byte[4];
    }
}
