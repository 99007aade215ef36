/*
 * Unpacks a 46-byte control activity record by fixed offsets into a control type, three 4-byte
 * time values, a card number and a vehicle registration. The nested objects are created with the
 * instance and filled in place, and no value is converted or checked.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class ControlActivityData_
    {
        public byte controlType;
        public byte[] controlTime = new byte[4];
        public byte[] controlDownloadPeriodBegin = new byte[4];
        public byte[] controlDownloadPeriodEnd = new byte[4];
        public FullCardNumber_ controlCardNumber = new FullCardNumber_();
        public VehicleRegistration_ controlVehicleRegistration = new VehicleRegistration_();

        /// <summary>
        /// Reads bytes 0 through 45. A shorter input throws partway, leaving the fields read before
        /// that point already overwritten.
        /// </summary>
        public void FillControlActivityData(byte[] controlActivityData)
        {
            controlType = controlActivityData[0];
            Buffer.BlockCopy(controlActivityData, 1, controlTime, 0, 4);
            controlCardNumber.cardType = controlActivityData[5];
            controlCardNumber.cardIssuingMemberState = controlActivityData[6];
            // Bytes 5 to 22 form the card number: the type, the issuing state, then 16 number
            // bytes. The nested array must hold 16 bytes, or BlockCopy throws.
            Buffer.BlockCopy(controlActivityData, 7, controlCardNumber.cardNumber, 0, 16);
            controlVehicleRegistration.nation = controlActivityData[23];
            Buffer.BlockCopy(controlActivityData, 24, controlVehicleRegistration.number, 0, 14);
            // The download period comes after the registration in the input (bytes 38 to 45), not
            // in the order the fields are declared above.
            Buffer.BlockCopy(controlActivityData, 38, controlDownloadPeriodBegin, 0, 4);
            Buffer.BlockCopy(controlActivityData, 42, controlDownloadPeriodEnd, 0, 4);
        }
    }
}
