/*
 * Keeps a two-byte activity change value, copied from the first two bytes of a supplied buffer.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class VUActivityDailyData_
    {
        public byte[] activityChangeInfo = new byte[2];

        public void FillActivityDailyData(byte[] activityData)
        {
            Buffer.BlockCopy(activityData, 0, activityChangeInfo, 0, 2);
        }
    }
}
