/*
 * Keeps a 194-byte certificate copied from the first 194 bytes of the input.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
	class CACertificate_
	{
		/// <summary>
		/// A shorter input makes Buffer.BlockCopy throw.
		/// </summary>
		public byte[] caCertificate = new byte[194];

		public void FillCACertificate(byte[] certificateData)
		{
			Buffer.BlockCopy(certificateData, 0, caCertificate, 0, 194);
		}
	}
}
