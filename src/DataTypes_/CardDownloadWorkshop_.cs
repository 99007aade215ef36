using System;

namespace SmartCardCleaner.DataTypes_
{
    /// <summary>
    /// The workshop card's download block: the number of calibrations since the last download.
    /// </summary>
    class CardDownloadWorkshop_
    {
        public byte[] noOfCalibrationSinceDownload = new byte[2];

        /// <summary>
        /// The input must hold at least 2 bytes, or BlockCopy throws.
        /// </summary>
        public void FillCardDownload(byte[] cardDownloadData)
        {
            Buffer.BlockCopy(cardDownloadData, 0, noOfCalibrationSinceDownload, 0, 2);
        }
    }
}
