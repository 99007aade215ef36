/*
 * Holds the fields of a downloaded overview block and fills them from one byte array by fixed
 * offsets. Each field is copied into an array already allocated at that field's size, and nested
 * registration and card-number objects are filled in place. The input must hold at least 491
 * bytes, offsets 0 to 490.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
	class Overview_
	{
		public byte[] memberStateCertificate = new byte[194];
		public byte[] vuCertificate = new byte[194];
		public byte[] vehicleIdentificationNumber = new byte[17];
		public VehicleRegistration_ vehicleRegistrationIndetification = new VehicleRegistration_();
		public byte[] currentDateTime = new byte[4];
		public byte[] minDownloadableTime = new byte[4];
		public byte[] maxDownloadableTime = new byte[4];
		public byte cardSlotsStatus;
		public byte[] downloadingTime = new byte[4];
		public FullCardNumber_ fullCardNumber = new FullCardNumber_();
		public byte[] companyOrWorkshopName = new byte[36];

		/// <summary>
		/// Offsets are contiguous, so each field starts where the one before ends: the 17-byte
		/// identification number at 388 is followed by the nation byte at 405. A shorter array
		/// makes BlockCopy or indexing throw partway through, leaving the earlier fields already
		/// filled.
		/// </summary>
		public void FillOverviewData(byte[] overview)
		{
			Buffer.BlockCopy(overview, 0, memberStateCertificate, 0, 194);//0 ~ 193
			Buffer.BlockCopy(overview, 194, vuCertificate, 0, 194);//194 ~ 387
			Buffer.BlockCopy(overview, 388, vehicleIdentificationNumber, 0, 17);//388 ~ 404
			vehicleRegistrationIndetification.nation = overview[405];
			// Copies 14 bytes into the registration's own number array, so that array must already
			// exist with room for them.
			Buffer.BlockCopy(overview, 406, vehicleRegistrationIndetification.number, 0, 14);//406 ~ 419
			Buffer.BlockCopy(overview, 420, currentDateTime, 0, 4);//420 ~ 423
			Buffer.BlockCopy(overview, 424, minDownloadableTime, 0, 4);//424 ~ 427
			Buffer.BlockCopy(overview, 428, maxDownloadableTime, 0, 4);//428 ~ 431
			cardSlotsStatus = overview[432];
			Buffer.BlockCopy(overview, 433, downloadingTime, 0, 4);//433 ~ 436
			fullCardNumber.cardType = overview[437];
			fullCardNumber.cardIssuingMemberState = overview[438];
			// Card type and issuing state take one byte each, at 437 and 438, so the 16-byte
			// number starts at 439.
			Buffer.BlockCopy(overview, 439, fullCardNumber.cardNumber, 0, 16);//439 ~454
			Buffer.BlockCopy(overview, 455, companyOrWorkshopName, 0, 36);//455 ~ 490
		}
	}
}
