/*
 * Splits a 64-byte detailed speed block into a four-byte start date and the 60 one-byte speed
 * values that follow it.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUDetailedSpeed_
    {
        public byte[] speedBlockBeginDate = new byte[4];

        public byte[] speedsPerSecond = new byte[60];

        public void FillDetailedSpeed(byte[] detailedSpeed)
        {
            Buffer.BlockCopy(detailedSpeed, 0, speedBlockBeginDate, 0, 4);
            Buffer.BlockCopy(detailedSpeed, 4, speedsPerSecond, 0, 60);
        }
    }
}
