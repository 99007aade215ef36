namespace SmartCardCleaner.DataTypes_
{
    /// <summary>
    /// Raw bytes only; nothing here decodes the nation.
    /// </summary>
    class VehicleRegistration_
    {
        /*
        vehicles up to third party
3 Nation coding for 1 byte
4 unsigned byte
Unsigned byte equal to 9 (decimal) Serbian Republic, Bosnia and Herzegovina
14 IA5String In case the length of Number string is shorter than 14 positions,
the trailing remaining positions shall be filled with ‘Space’.
The vehicle registration NUMBERS are unambiguous. In special cases the
field is left empty with the trailing 14 ‘Space’
        */

        public byte nation;
        /// <summary>
        /// Sized to the fixed 14-position field; space padding is kept, not trimmed.
        /// </summary>
        public byte[] number = new byte[14];
    }
}
