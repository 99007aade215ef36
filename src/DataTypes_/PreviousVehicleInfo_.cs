/*
 * Pairs a vehicle registration with a four-byte card withdrawal time.
 */
namespace SmartCardCleaner.DataTypes_
{
	class PreviousVehicleInfo_
    {
		public VehicleRegistration_ vehicleRegistrationIdentification = new VehicleRegistration_();
		public byte[] cardWithdrawalTime = new byte[4];
	}
}
