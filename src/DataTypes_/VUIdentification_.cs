/*
 * Splits one flat byte record into fixed-width fields laid end to end, 116 bytes in all.
 * FillVUIdentification copies each slice at its running offset into the matching preallocated
 * array, and two of the 4-byte slices go into the nested vuSoftwareIdentification object.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUIdentification_
    {
        public byte[] vuManufacturerName = new byte[36];
        public byte[] vuManufacturerAddress = new byte[36];
        public byte[] vuPartNumber = new byte[16];
        public byte[] vuSerialNumber = new byte[8];
        public VUSoftwareIdentification_ vuSoftwareIdentification = new VUSoftwareIdentification_();
        public byte[] vuManufacturingDate = new byte[4];
        public byte[] vuApprovalNumber = new byte[8];

        /// <summary>
        /// vuData must hold at least 116 bytes, or Buffer.BlockCopy throws ArgumentException. Each
        /// offset is the sum of the widths before it, e.g. the serial number starts at 36 + 36 + 16
        /// = 88.
        /// </summary>
        public void FillVUIdentification(byte[] vuData)
        {
            Buffer.BlockCopy(vuData, 00, vuManufacturerName, 00, 36);
            Buffer.BlockCopy(vuData, 36, vuManufacturerAddress, 00, 36);
            Buffer.BlockCopy(vuData, 72, vuPartNumber, 00, 16);
            Buffer.BlockCopy(vuData, 88, vuSerialNumber, 00, 08);
            Buffer.BlockCopy(vuData, 96, vuSoftwareIdentification.vuSoftwareVersion, 00, 04);
            Buffer.BlockCopy(vuData, 100, vuSoftwareIdentification.vuSoftInstallationDate, 00, 04);
            Buffer.BlockCopy(vuData, 104, vuManufacturingDate, 00, 04);
            Buffer.BlockCopy(vuData, 108, vuApprovalNumber, 00, 08);
        }
    }
}
