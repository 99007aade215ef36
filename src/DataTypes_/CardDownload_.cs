/*
 * Keeps the last card download value as four bytes, copied from the start of a supplied buffer.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
    class CardDownload_
    {
        public byte[] lastCardDownload = new byte[4];

        public void FillCardDownload(byte[] cardDownloadData)
        {
            Buffer.BlockCopy(cardDownloadData, 0, lastCardDownload, 0, 4);
        }
    }
}
