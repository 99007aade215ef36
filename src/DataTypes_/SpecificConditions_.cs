/*
 * Splits a specific-condition record into its first four bytes as the entry time and its fifth
 * byte as the condition type.
 */
using System;
using SmartCardCleaner.DataTypes_;
using System.Data.SQLite;
using System.Windows.Forms;

namespace SmartCardCleaner.DataTypes_
{
    class SpecificConditions_
    {
        public byte[] entryTime = new byte[4];
        public byte specificConditionType;

        /// <summary>
        /// Input must hold at least five bytes or the copy throws; any bytes after index 4 are
        /// ignored.
        /// </summary>
        public void FillspecificConditions(byte[] specificConditionData)
        {
            Buffer.BlockCopy(specificConditionData, 0, entryTime, 0, 4);
            specificConditionType = specificConditionData[4];
        }
    }
}
