/*
 * Holds a 194-byte card certificate filled from the start of the given data.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
	class CardCertificate_
	{
		public byte[] cardCertificate = new byte[194];

		public void FillCardCertificate(byte[] certificateData)
		{
			Buffer.BlockCopy(certificateData, 0, cardCertificate, 0, 194);
		}
	}
}
