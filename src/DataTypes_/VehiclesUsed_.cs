/*
 * Splits one fixed-layout record into the vehicle-used fields by offset. Bytes 0–2 and 3–5 are the
 * odometer readings, 6–9 and 10–13 the first and last use, 14 the registration nation, 15–28 the
 * registration number and 29–30 the block counter.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VehiclesUsed_
    {
        public byte[] vehicleOdometerBegin = new byte[3];
        public byte[] vehicleOdometerEnd = new byte[3];
        public byte[] vehicleFirstUse = new byte[4];
        public byte[] vehicleLastUse = new byte[4];
        public VehicleRegistration_ vehicleRegistration = new VehicleRegistration_();
        public byte[] vuDataBlockCounter = new byte[2];

        /// <summary>
        /// The input needs at least 31 bytes. A shorter array throws partway through, after the
        /// earlier fields have already been overwritten.
        /// </summary>
        public void FillVehiclesUsed(byte[] vehicleUsedData)
        {
            Buffer.BlockCopy(vehicleUsedData, 0, vehicleOdometerBegin, 0, 3);
            Buffer.BlockCopy(vehicleUsedData, 3, vehicleOdometerEnd, 0, 3);
            Buffer.BlockCopy(vehicleUsedData, 6, vehicleFirstUse, 0, 4);
            Buffer.BlockCopy(vehicleUsedData, 10, vehicleLastUse, 0, 4);

            vehicleRegistration.nation = vehicleUsedData[14];
            Buffer.BlockCopy(vehicleUsedData, 15, vehicleRegistration.number, 0, 14);

            Buffer.BlockCopy(vehicleUsedData, 29, vuDataBlockCounter, 0, 2);
        }
    }
}
