/*
 * Splits an 8-byte input: the first four bytes are the serial number and the next four the
 * manufacturing references.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
	class IC_
	{
		public byte[] icSerialNumber = new byte[4];
		public byte[] icManufacturingReferences = new byte[4];

		public void FillIC(byte[] icData)
		{
			Buffer.BlockCopy(icData, 0, icSerialNumber, 0, 4);
			Buffer.BlockCopy(icData, 4, icManufacturingReferences, 0, 4);
		}
	}
}
