/*
 * Splits a 20-byte sensor record into an 8-byte serial number, an 8-byte approval number and a
 * 4-byte first pairing date, copied in that order.
 */
using System;

namespace SmartCardCleaner.DataTypes_
{
	class SensorPaired_
	{
		public Byte[] sensorSerialNumber = new Byte[8];
		public Byte[] sensorApprovalNumber = new Byte[8];
		public Byte[] sensorPairingDateFirst = new Byte[4];

		public void FillSensorPaired(Byte[] sensorData)
		{
			Buffer.BlockCopy(sensorData, 0, sensorSerialNumber, 0, 8);
			Buffer.BlockCopy(sensorData, 8, sensorApprovalNumber, 0, 8);
			Buffer.BlockCopy(sensorData, 16, sensorPairingDateFirst, 0, 4);
		}
	}
}
