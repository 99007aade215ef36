/*
 * Converts raw byte fields into display text: big-endian integers, hex strings, ASCII and
 * code-page text, dates and times from a count of seconds since the start of 1970, bit-packed
 * status bytes, and codes looked up to localized labels in LanguageFunctions or to image indices.
 * The manufacturer table filled once in the constructor is the class's only state. Every other
 * method reads only its arguments and the static LanguageFunctions labels, so calls can come in
 * any order. Shared helpers tie the methods together: CodePage and the iso8859_16 table serve both
 * text decoders, CheckLeap serves the three TimeReal overloads, and BCD2Int serves
 * ExtendedSerialNumber. Each method reads fixed byte positions, so an array shorter than a field's
 * layout throws an IndexOutOfRangeException. The last three methods help with PDF output and with
 * opening a saved file.
 */
using System;
using System.Linq;
using System.Text;

namespace SmartCardCleaner;
/// <summary>
/// Instances hold only the manufacturer table. Each method takes the bytes of one field and returns
/// a string, a string array, a flag array or an image index, so one instance can serve every
/// caller.
/// </summary>
class Functions
{
    /// <summary>
    /// Indexed directly by a manufacturer byte, so it must keep exactly 256 entries to cover every
    /// byte value. ExtendedSerialNumber is the only method that reads it.
    /// </summary>
    private string[] manufacturerCodes = new string[256];

    /// <summary>
    /// Every slot gets the default text first and the known codes are then overwritten. A lookup by
    /// any byte value therefore returns a non-null string, and unlisted codes such as 0x00 or 0xFF
    /// keep the default.
    /// </summary>
    public Functions()
    {
        for (int i = 0; i < 256; i++)
        {
            this.manufacturerCodes[i] = "No Information Available";
        }
        this.manufacturerCodes[0x01] = "Reserved Value";
        this.manufacturerCodes[0x10] = "Actia S.A.";
        this.manufacturerCodes[0x12] = "Austria Card Plastikkarten und Ausweissysteme GmbH";
        this.manufacturerCodes[0x13] = "Agencija za komercijalnu d.o.o (AKD)";
        this.manufacturerCodes[0x14] = "Reserved";
        this.manufacturerCodes[0x20] = "CETIS d.d.";
        this.manufacturerCodes[0x21] = "certSIGN";
        this.manufacturerCodes[0x22] = "RUE Crytotech";
        this.manufacturerCodes[0x29] = "DVLA";
        this.manufacturerCodes[0x30] = "Morpho BV";
        this.manufacturerCodes[0x32] = "intellic GmbH (formerly EFKON AG.)";
        this.manufacturerCodes[0x38] = "Fabrica Nacional de Moneda y Timbre";
        this.manufacturerCodes[0x40] = "Giesecke & Devrient GmbH";
        this.manufacturerCodes[0x43] = "Giesecke & Devrient GB Ltd.";
        this.manufacturerCodes[0x44] = "Giesecke & Decrient sa/nv";
        this.manufacturerCodes[0x45] = "GrafoCARD";
        this.manufacturerCodes[0x48] = "Hungarian Banknote Printing Co. Ltd.";
        this.manufacturerCodes[0x50] = "Imprimerie Nationale";
        this.manufacturerCodes[0x51] = "Imprensa Nacional-Casa da Moeda, SA";
        this.manufacturerCodes[0x52] = "InfoCamere S.C.p.A";
        this.manufacturerCodes[0x53] = "intellic GmbH";
        this.manufacturerCodes[0x81] = "Morpho e-documents";
        this.manufacturerCodes[0x82] = "ORGA Zelenograd ZAO";
        this.manufacturerCodes[0x83] = "Reserved";
        this.manufacturerCodes[0x88] = "Asseco - Central Europe a.s";
        this.manufacturerCodes[0x89] = "Polska Wytwornia Papierow Wartosciowych S.A. - PWPW S.A.";
        this.manufacturerCodes[0xa1] = "Continental Automotive GmbH";
        this.manufacturerCodes[0xa2] = "Stoneridge Electronics AB";
        this.manufacturerCodes[0xa3] = "Gemalto";
        this.manufacturerCodes[0xa4] = "3M Security Printing and Systems Ltd.";
        this.manufacturerCodes[0xa5] = "STMicroelectronics - Incard Division";
        this.manufacturerCodes[0xa6] = "STATNI TISKARNA CENIN, statni podnik";
        this.manufacturerCodes[0xab] = "T-Systems International GmbH";
        this.manufacturerCodes[0xac] = "Trüb AG";
        this.manufacturerCodes[0xad] = "Trüb Baltic AS";
        this.manufacturerCodes[0xae] = "TEMPEST a.s.";
        this.manufacturerCodes[0xaf] = "Trueb - DEMAX PLC";
        this.manufacturerCodes[0xd8] = "Union of Chambers and Commodity Exchanges of Turkey - TOBB";
    }

    /// <summary>
    /// BitConverter joins bytes with hyphens, and these are turned into spaces. For example, {0x0A,
    /// 0xFF} gives "0A FF", and an empty array gives an empty string.
    /// </summary>
    public string Byte2Hex(byte[] data)
    {
        return BitConverter.ToString(data).Replace("-", " ");
    }

    public string Byte2Hex(byte data)
    {
        // A single byte has no separator, so 0x0A gives "0A". CardPersonaliserID produces the same
        // output.
        return BitConverter.ToString(new byte[] { data });
    }

    public string Byte2Int(byte[] data)
    {
        // The first two bytes are read as a big-endian unsigned value, so {0x01, 0x02} gives 1 *
        // 256 + 2 = 258. Later bytes are ignored, and fewer than two bytes throw.
        return (Convert.ToInt32(data[0]) * 256 + Convert.ToInt32(data[1])).ToString();
    }

    /// <summary>
    /// Maps a nation byte to a localized name. 0x00 gives "---". Codes 0x01 to 0x37 pick the entry
    /// whose decimal suffix equals the code, so 0x1A selects nationNumeric26. Codes 0xFD to 0xFF
    /// pick the 253 to 255 entries, and every other value gets the unknown text.
    /// </summary>
    public string NationNumeric(byte nationNumeric)
    {
        string result = "";
        switch (nationNumeric)
        {
            case 0x00:
                result = "---";
                break;
            case 0x01:
                result = LanguageFunctions.nationNumeric.nationNumeric1;
                break;
            case 0x02:
                result = LanguageFunctions.nationNumeric.nationNumeric2;
                break;
            case 0x03:
                result = LanguageFunctions.nationNumeric.nationNumeric3;
                break;
            case 0x04:
                result = LanguageFunctions.nationNumeric.nationNumeric4;
                break;
            case 0x05:
                result = LanguageFunctions.nationNumeric.nationNumeric5;
                break;
            case 0x06:
                result = LanguageFunctions.nationNumeric.nationNumeric6;
                break;
            case 0x07:
                result = LanguageFunctions.nationNumeric.nationNumeric7;
                break;
            case 0x08:
                result = LanguageFunctions.nationNumeric.nationNumeric8;
                break;
            case 0x09:
                result = LanguageFunctions.nationNumeric.nationNumeric9;
                break;
            case 0x0a:
                result = LanguageFunctions.nationNumeric.nationNumeric10;
                break;
            case 0x0b:
                result = LanguageFunctions.nationNumeric.nationNumeric11;
                break;
            case 0x0c:
                result = LanguageFunctions.nationNumeric.nationNumeric12;
                break;
            case 0x0d:
                result = LanguageFunctions.nationNumeric.nationNumeric13;
                break;
            case 0x0e:
                result = LanguageFunctions.nationNumeric.nationNumeric14;
                break;
            case 0x0f:
                result = LanguageFunctions.nationNumeric.nationNumeric15;
                break;
            case 0x10:
                result = LanguageFunctions.nationNumeric.nationNumeric16;
                break;
            case 0x11:
                result = LanguageFunctions.nationNumeric.nationNumeric17;
                break;
            case 0x12:
                result = LanguageFunctions.nationNumeric.nationNumeric18;
                break;
            case 0x13:
                result = LanguageFunctions.nationNumeric.nationNumeric19;
                break;
            case 0x14:
                result = LanguageFunctions.nationNumeric.nationNumeric20;
                break;
            case 0x15:
                result = LanguageFunctions.nationNumeric.nationNumeric21;
                break;
            case 0x16:
                result = LanguageFunctions.nationNumeric.nationNumeric22;
                break;
            case 0x17:
                result = LanguageFunctions.nationNumeric.nationNumeric23;
                break;
            case 0x18:
                result = LanguageFunctions.nationNumeric.nationNumeric24;
                break;
            case 0x19:
                result = LanguageFunctions.nationNumeric.nationNumeric25;
                break;
            case 0x1a:
                result = LanguageFunctions.nationNumeric.nationNumeric26;
                break;
            case 0x1b:
                result = LanguageFunctions.nationNumeric.nationNumeric27;
                break;
            case 0x1c:
                result = LanguageFunctions.nationNumeric.nationNumeric28;
                break;
            case 0x1d:
                result = LanguageFunctions.nationNumeric.nationNumeric29;
                break;
            case 0x1e:
                result = LanguageFunctions.nationNumeric.nationNumeric30;
                break;
            case 0x1f:
                result = LanguageFunctions.nationNumeric.nationNumeric31;
                break;
            case 0x20:
                result = LanguageFunctions.nationNumeric.nationNumeric32;
                break;
            case 0x21:
                result = LanguageFunctions.nationNumeric.nationNumeric33;
                break;
            case 0x22:
                result = LanguageFunctions.nationNumeric.nationNumeric34;
                break;
            case 0x23:
                result = LanguageFunctions.nationNumeric.nationNumeric35;
                break;
            case 0x24:
                result = LanguageFunctions.nationNumeric.nationNumeric36;
                break;
            case 0x25:
                result = LanguageFunctions.nationNumeric.nationNumeric37;
                break;
            case 0x26:
                result = LanguageFunctions.nationNumeric.nationNumeric38;
                break;
            case 0x27:
                result = LanguageFunctions.nationNumeric.nationNumeric39;
                break;
            case 0x28:
                result = LanguageFunctions.nationNumeric.nationNumeric40;
                break;
            case 0x29:
                result = LanguageFunctions.nationNumeric.nationNumeric41;
                break;
            case 0x2a:
                result = LanguageFunctions.nationNumeric.nationNumeric42;
                break;
            case 0x2b:
                result = LanguageFunctions.nationNumeric.nationNumeric43;
                break;
            case 0x2c:
                result = LanguageFunctions.nationNumeric.nationNumeric44;
                break;
            case 0x2d:
                result = LanguageFunctions.nationNumeric.nationNumeric45;
                break;
            case 0x2e:
                result = LanguageFunctions.nationNumeric.nationNumeric46;
                break;
            case 0x2f:
                result = LanguageFunctions.nationNumeric.nationNumeric47;
                break;
            case 0x30:
                result = LanguageFunctions.nationNumeric.nationNumeric48;
                break;
            case 0x31:
                result = LanguageFunctions.nationNumeric.nationNumeric49;
                break;
            case 0x32:
                result = LanguageFunctions.nationNumeric.nationNumeric50;
                break;
            case 0x33:
                result = LanguageFunctions.nationNumeric.nationNumeric51;
                break;
            case 0x34:
                result = LanguageFunctions.nationNumeric.nationNumeric52;
                break;
            case 0x35:
                result = LanguageFunctions.nationNumeric.nationNumeric53;
                break;
            case 0x36:
                result = LanguageFunctions.nationNumeric.nationNumeric54;
                break;
            case 0x37:
                result = LanguageFunctions.nationNumeric.nationNumeric55;
                break;
            // The listed codes jump from 0x37 to 0xFD, so values from 0x38 to 0xFC all reach the
            // default branch.
            case 0xfd:
                result = LanguageFunctions.nationNumeric.nationNumeric253;
                break;
            case 0xfe:
                result = LanguageFunctions.nationNumeric.nationNumeric254;
                break;
            case 0xff:
                result = LanguageFunctions.nationNumeric.nationNumeric255;
                break;
            default:
                result = LanguageFunctions.nationNumeric.nationNumericUnknown;
                break;
        }
        return result;
    }

    /// <summary>
    /// Needs at least 16 bytes. The loop only checks whether any of the first 16 bytes is something
    /// other than a space (0x20). The first such byte returns the whole field formatted, and the
    /// formatting does not depend on the index reached. If all 16 bytes are spaces, the result is
    /// "---".
    /// </summary>
    public string CardNumber(byte[] cardNumber, byte cardType)
    {
        for (byte index = 0; index < 16; index++)
        {
            if (cardNumber[index] == 0x20)
            {
                continue;
            }
            string text;
            // Card type 1 splits the 16 characters 14 + 1 + 1, so "ABCDEFGHIJKLMNOP" becomes
            // "ABCDEFGHIJKLMN O P". Any other type splits them 13 + 1 + 1 + 1, giving
            // "ABCDEFGHIJKLM N O P".
            if (cardType == 1)
            {
                // Encoding.ASCII replaces any byte above 0x7F with '?'. The same holds for every
                // ASCII decode in this class.
                text = Encoding.ASCII.GetString(cardNumber.Take(14).ToArray()) + " ";
                text = text + Encoding.ASCII.GetString(cardNumber.Skip(14).Take(1).ToArray()) + " ";
                text += Encoding.ASCII.GetString(cardNumber.Skip(15).Take(1).ToArray());
            }
            else
            {
                text = Encoding.ASCII.GetString(cardNumber.Take(13).ToArray()) + " ";
                text = text + Encoding.ASCII.GetString(cardNumber.Skip(13).Take(1).ToArray()) + " ";
                text = text + Encoding.ASCII.GetString(cardNumber.Skip(14).Take(1).ToArray()) + " ";
                text += Encoding.ASCII.GetString(cardNumber.Skip(15).Take(1).ToArray());
            }
            return text;
        }
        return "---";
    }

    /// <summary>
    /// Code page 16, ISO/IEC 8859-16, from 0xA0 up; below that it is the same as Latin-1. Neither
    /// .NET Framework nor Mono has an Encoding for it.
    /// </summary>
    private const string iso8859_16 = "\u00A0ĄąŁ€„Š§š©Ș«Ź\u00ADźŻ°±ČłŽ”¶·žčș»ŒœŸżÀÁÂĂÄĆÆÇÈÉÊËÌÍÎÏĐŃÒÓÔŐÖŚŰÙÚÛÜĘȚßàáâăäćæçèéêëìíîïđńòóôőöśűùúûüęțÿ";

    /// <summary>
    /// Byte 0 selects the code page. array[0] gets its localized label from CodePage, and array[1]
    /// gets the text decoded from up to 35 following bytes. Take stops at the end of a shorter
    /// array, but an empty array throws at name[0].
    /// </summary>
    public string[] Name(byte[] name)
    {
        string[] array = new string[2];
        array[0] = CodePage(name[0]);
        Encoding encoding;
        // The code page cases here match those in CodePage and VehicleRgistrationNumber, so a new
        // code page needs an entry in all three places to be labelled and decoded alike.
        switch (name[0])
        {
            case 0x01:
                encoding = Encoding.GetEncoding("ISO-8859-1");
                break;
            case 0x02:
                encoding = Encoding.GetEncoding("ISO-8859-2");
                break;
            case 0x03:
                encoding = Encoding.GetEncoding("ISO-8859-3");
                break;
            case 0x05:
                encoding = Encoding.GetEncoding("ISO-8859-5");
                break;
            case 0x07:
                encoding = Encoding.GetEncoding("ISO-8859-7");
                break;
            case 0x09:
                encoding = Encoding.GetEncoding("ISO-8859-9");
                break;
            case 0x0d:
                encoding = Encoding.GetEncoding("ISO-8859-13");
                break;
            case 0x0f:
                encoding = Encoding.GetEncoding("ISO-8859-15");
                break;
            case 0x10:
                // Code page 16 is read as Latin-1 first, so each byte becomes the char with the
                // same numeric value. The remap after decoding then replaces the upper part of the
                // range.
                encoding = Encoding.GetEncoding("Latin1");
                break;
            case 0x50:
                encoding = Encoding.GetEncoding("KOI8-R");
                break;
            case 0x55:
                encoding = Encoding.GetEncoding("KOI8-U");
                break;
            // Code pages without a case here are decoded as Latin-1.
            default:
                encoding = Encoding.GetEncoding("Latin1");
                break;
        }
        // Skip(1) drops the code-page byte. The remaining bytes, trailing ones included, are
        // decoded as they are, with no trimming.
        array[1] = encoding.GetString(name.Skip(1).Take(35).ToArray());
        if (name[0] == 0x10)
            array[1] = new string(array[1].Select(c => c < 0xA0 ? c : iso8859_16[c - 0xA0]).ToArray());
        return array;
    }

    /// <summary>
    /// Decodes every byte of the array, with no trimming of trailing characters.
    /// </summary>
    public string DrivingLicenceNumber(byte[] drivingLicenceNumber)
    {
        return Encoding.ASCII.GetString(drivingLicenceNumber);
    }

    /// <summary>
    /// Reads four bytes as a big-endian count of seconds from the start of 1970 and formats it as
    /// "dd.MM.yyyy  HH:mm", with two spaces between date and time. Seconds are dropped. For
    /// example, bytes 00 28 FB CC (2685900 s) give 44765 minutes (minute 5), then 746 hours (hour
    /// 2), then 31 days. Those 31 days use up all of January, so the result is "01.02.1970  02:05".
    /// </summary>
    public string TimeReal(byte[] timeReal)
    {
        string result = "";
        // February is stored with 28 days, and the month loop adds the leap day when needed.
        uint[] monthLengths = new uint[12] { 31u, 28u, 31u, 30u, 31u, 30u, 31u, 31u, 30u, 31u, 30u, 31u };
        // Byte 0 is the most significant byte. In an unchecked context the int sum wraps when byte
        // 0 is 0x80 or more, and the cast to uint restores the same 32 bits.
        uint time = (uint)(timeReal[0] * 256 * 256 * 256 + timeReal[1] * 256 * 256 + timeReal[2] * 256 + timeReal[3]);
        // Four 0xFF bytes give a placeholder instead of a date from far in the future.
        if (time == uint.MaxValue)
        {
            return "--h--";
        }
        // The remainder in seconds is discarded here. Only minutes and larger units are shown.
        time /= 60;
        uint minutes = time % 60;
        time /= 60;
        uint hours = time % 24;
        uint days = time / 24;
        uint years = 0u;
        uint leap;
        // Removes whole years starting at 1970, each worth 365 days plus one if CheckLeap reports
        // a leap year. For example, 400 days leave 35 days in 1971. After the loop, leap still
        // holds the flag for the year the date falls in, which February needs below.
        while (true)
        {
            // The leap flag is computed before the comparison, so a date on day 366 of a leap year
            // stays in that year.
            leap = (uint)(CheckLeap((int)years + 1970) ? 1 : 0);
            if (days < 365 + leap)
            {
                break;
            }
            days -= 365 + leap;
            years++;
        }
        // Months count from 1, so monthLengths is indexed with month - 1.
        uint month = 1u;
        // Because fewer days than the length of the year remain, this loop stops by December.
        // month never goes past 12, so monthLengths[month - 1] stays in range.
        while (true)
        {
            uint monthDays = monthLengths[month - 1];
            // February gets its 29th day only when the year found above is a leap year.
            if (leap == 1 && month == 2)
            {
                monthDays++;
            }
            if (days < monthDays)
            {
                break;
            }
            days -= monthDays;
            month++;
        }
        // days is a zero-based offset within the month, so one is added to get the calendar day.
        uint day = days + 1;
        // Day, month, hour and minute are padded to two digits, while the year is printed
        // unpadded.
        result = day.ToString().PadLeft(2, '0');
        result = result + "." + month.ToString().PadLeft(2, '0');
        result = result + "." + (years + 1970).ToString();
        result = result + "  " + hours.ToString().PadLeft(2, '0');
        return result + ":" + minutes.ToString().PadLeft(2, '0');
    }

    /// <summary>
    /// Uses the same decoding as the one-argument overload, then picks the output by format.
    /// "ddMMYYYY" gives "dd.MM.yyyy", and "HH" gives two spaces and the hour. "dd mm yyyy" gives
    /// the day, the localized month name and the year, and "yyyy-MM-dd" gives year-month-day with
    /// dashes. Any other string, null included, gives the full date and time of the one-argument
    /// overload.
    /// </summary>
    public string TimeReal(byte[] timeReal, string format)
    {
        string result = "";
        uint[] monthLengths = new uint[12] { 31u, 28u, 31u, 30u, 31u, 30u, 31u, 31u, 30u, 31u, 30u, 31u };
        // Four bytes are combined big-endian into seconds, as in the overload above.
        uint time = (uint)(timeReal[0] * 256 * 256 * 256 + timeReal[1] * 256 * 256 + timeReal[2] * 256 + timeReal[3]);
        time /= 60;
        uint minutes = time % 60;
        time /= 60;
        uint hours = time % 24;
        uint days = time / 24;
        uint years = 0u;
        uint leapDay;
        // This is the same year walk as in the first overload. leapDay keeps the flag of the final
        // year for the February check.
        while (true)
        {
            bool leap = CheckLeap((int)years + 1970);
            leapDay = (leap ? 1u : 0u);
            if (days < 365 + leapDay)
            {
                break;
            }
            days -= 365 + leapDay;
            years++;
        }
        uint month = 1u;
        while (true)
        {
            uint monthDays = monthLengths[month - 1];
            if (leapDay == 1 && month == 2)
            {
                monthDays++;
            }
            if (days < monthDays)
            {
                break;
            }
            days -= monthDays;
            month++;
        }
        // A null format matches no case, so it falls through to the default branch.
        switch (format)
        {
            case "ddMMYYYY":
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0');
                    result = result + "." + month.ToString().PadLeft(2, '0');
                    result = result + "." + (years + 1970).ToString();
                    break;
                }
            // The two leading spaces match the gap between date and hour in the default format.
            case "HH":
                result = "  " + hours.ToString().PadLeft(2, '0');
                break;
            case "dd mm yyyy":
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0') + " ";
                    // month is always 1 to 12 after the month loop, so one case always appends a
                    // name.
                    switch (month)
                    {
                        case 1u:
                            result += LanguageFunctions.other.month1;
                            break;
                        case 2u:
                            result += LanguageFunctions.other.month2;
                            break;
                        case 3u:
                            result += LanguageFunctions.other.month3;
                            break;
                        case 4u:
                            result += LanguageFunctions.other.month4;
                            break;
                        case 5u:
                            result += LanguageFunctions.other.month5;
                            break;
                        case 6u:
                            result += LanguageFunctions.other.month6;
                            break;
                        case 7u:
                            result += LanguageFunctions.other.month7;
                            break;
                        case 8u:
                            result += LanguageFunctions.other.month8;
                            break;
                        case 9u:
                            result += LanguageFunctions.other.month9;
                            break;
                        case 10u:
                            result += LanguageFunctions.other.month10;
                            break;
                        case 11u:
                            result += LanguageFunctions.other.month11;
                            break;
                        case 12u:
                            result += LanguageFunctions.other.month12;
                            break;
                    }
                    // The year is added after a single space, so "dd mm yyyy" gives, for example,
                    // "01 " + month2 + " 1970".
                    result = result + " " + (years + 1970).ToString();
                    break;
                }
            // Reversed, dash-separated order with zero padding, so day 5 of month 3 in 1970 gives
            // "1970-03-05".
            case "yyyy-MM-dd":
                {
                    uint day = days + 1;
                    result = (years + 1970).ToString() + "-" + month.ToString().PadLeft(2, '0') + "-" + day.ToString().PadLeft(2, '0');
                    break;
                }
            default:
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0');
                    result = result + "." + month.ToString().PadLeft(2, '0');
                    result = result + "." + (years + 1970).ToString();
                    result = result + "  " + hours.ToString().PadLeft(2, '0');
                    result = result + ":" + minutes.ToString().PadLeft(2, '0');
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Takes the seconds count directly, so there is no byte decoding and no all-0xFF check. It
    /// keeps the seconds for the extra "hh:mm:ss" format, and the other formats behave as in the
    /// byte-array overload.
    /// </summary>
    public string TimeReal(uint zamandegerint, string format)
    {
        string result = "";
        uint[] monthLengths = new uint[12] { 31u, 28u, 31u, 30u, 31u, 30u, 31u, 31u, 30u, 31u, 30u, 31u };
        // Seconds are kept here, unlike in the byte-array overloads, because "hh:mm:ss" prints
        // them.
        uint seconds = zamandegerint % 60;
        zamandegerint /= 60;
        uint minutes = zamandegerint % 60;
        zamandegerint /= 60;
        uint hours = zamandegerint % 24;
        uint days = zamandegerint / 24;
        uint years = 0u;
        uint leapDay;
        // The year walk and month walk repeat the ones in the other two overloads, so all three
        // give the same date for the same count.
        while (true)
        {
            bool leap = CheckLeap((int)years + 1970);
            leapDay = (leap ? 1u : 0u);
            if (days < 365 + leapDay)
            {
                break;
            }
            days -= 365 + leapDay;
            years++;
        }
        uint month = 1u;
        while (true)
        {
            uint monthDays = monthLengths[month - 1];
            if (leapDay == 1 && month == 2)
            {
                monthDays++;
            }
            if (days < monthDays)
            {
                break;
            }
            days -= monthDays;
            month++;
        }
        switch (format)
        {
            case "ddMMYYYY":
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0');
                    result = result + "." + month.ToString().PadLeft(2, '0');
                    result = result + "." + (years + 1970).ToString();
                    break;
                }
            case "HH":
                result = "  " + hours.ToString().PadLeft(2, '0');
                break;
            case "dd mm yyyy":
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0') + " ";
                    switch (month)
                    {
                        case 1u:
                            result += LanguageFunctions.other.month1;
                            break;
                        case 2u:
                            result += LanguageFunctions.other.month2;
                            break;
                        case 3u:
                            result += LanguageFunctions.other.month3;
                            break;
                        case 4u:
                            result += LanguageFunctions.other.month4;
                            break;
                        case 5u:
                            result += LanguageFunctions.other.month5;
                            break;
                        case 6u:
                            result += LanguageFunctions.other.month6;
                            break;
                        case 7u:
                            result += LanguageFunctions.other.month7;
                            break;
                        case 8u:
                            result += LanguageFunctions.other.month8;
                            break;
                        case 9u:
                            result += LanguageFunctions.other.month9;
                            break;
                        case 10u:
                            result += LanguageFunctions.other.month10;
                            break;
                        case 11u:
                            result += LanguageFunctions.other.month11;
                            break;
                        case 12u:
                            result += LanguageFunctions.other.month12;
                            break;
                    }
                    result = result + " " + (years + 1970).ToString();
                    break;
                }
            case "yyyy-MM-dd":
                {
                    uint day = days + 1;
                    result = (years + 1970).ToString() + "-" + month.ToString().PadLeft(2, '0') + "-" + day.ToString().PadLeft(2, '0');
                    break;
                }
            // Gives the time of day on a 24-hour clock with seconds. For example, 3725 s gives 1
            // h, 2 min, 5 s, shown as "01:02:05", with no date.
            case "hh:mm:ss":
                result = hours.ToString().PadLeft(2, '0') + ":" + minutes.ToString().PadLeft(2, '0') + ":" + seconds.ToString().PadLeft(2, '0');
                break;
            // Covers unknown formats and returns the date, two spaces, and hour and minute.
            default:
                {
                    uint day = days + 1;
                    result = day.ToString().PadLeft(2, '0');
                    result = result + "." + month.ToString().PadLeft(2, '0');
                    result = result + "." + (years + 1970).ToString();
                    result = result + "  " + hours.ToString().PadLeft(2, '0');
                    result = result + ":" + minutes.ToString().PadLeft(2, '0');
                    break;
                }
        }
        return result;
    }

    /// <summary>
    /// Applies the Gregorian rule, and the order of the tests matters. 2000 is caught by the 400
    /// test as leap, 1900 by the 100 test as common, and 1972 by the 4 test as leap.
    /// </summary>
    private bool CheckLeap(int Year)
    {
        if (Year % 400 == 0)
        {
            return true;
        }
        if (Year % 100 == 0)
        {
            return false;
        }
        if (Year % 4 == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Prints each byte as two hex digits, which read as decimal digits when the bytes hold BCD.
    /// The order is byte 3, then byte 2, then bytes 0 and 1 joined, so {0x12, 0x34, 0x56, 0x78}
    /// gives "78.56.1234". Needs at least four bytes.
    /// </summary>
    public string Datef(byte[] date)
    {
        return date[3].ToString("X2") + "." + date[2].ToString("X2") + "." + date[0].ToString("X2") + date[1].ToString("X2");
    }

    /// <summary>
    /// Decodes the whole array as ASCII, unchanged.
    /// </summary>
    public string Language(byte[] language)
    {
        return Encoding.ASCII.GetString(language);
    }

    /// <summary>
    /// Uses the same code-page handling as Name but decodes at most 13 bytes after the code-page
    /// byte. array[0] gets the code-page label and array[1] the text.
    /// </summary>
    public string[] VehicleRgistrationNumber(byte[] registrationNumber)
    {
        string[] array = new string[2];
        array[0] = CodePage(registrationNumber[0]);
        Encoding encoding;
        switch (registrationNumber[0])
        {
            case 0x01:
                encoding = Encoding.GetEncoding("ISO-8859-1");
                break;
            case 0x02:
                encoding = Encoding.GetEncoding("ISO-8859-2");
                break;
            case 0x03:
                encoding = Encoding.GetEncoding("ISO-8859-3");
                break;
            case 0x05:
                encoding = Encoding.GetEncoding("ISO-8859-5");
                break;
            case 0x07:
                encoding = Encoding.GetEncoding("ISO-8859-7");
                break;
            case 0x09:
                encoding = Encoding.GetEncoding("ISO-8859-9");
                break;
            case 0x0d:
                encoding = Encoding.GetEncoding("ISO-8859-13");
                break;
            case 0x0f:
                encoding = Encoding.GetEncoding("ISO-8859-15");
                break;
            case 0x10:
                encoding = Encoding.GetEncoding("Latin1");
                break;
            case 0x50:
                encoding = Encoding.GetEncoding("KOI8-R");
                break;
            case 0x55:
                encoding = Encoding.GetEncoding("KOI8-U");
                break;
            default:
                encoding = Encoding.GetEncoding("Latin1");
                break;
        }
        // The code-page byte is skipped, and a shorter array simply yields fewer characters.
        array[1] = encoding.GetString(registrationNumber.Skip(1).Take(13).ToArray());
        // Applies the same upper-range remap for code page 16 as in Name.
        if (registrationNumber[0] == 0x10)
            array[1] = new string(array[1].Select(c => c < 0xA0 ? c : iso8859_16[c - 0xA0]).ToArray());
        return array;
    }

    /// <summary>
    /// Reads three bytes big-endian, so {0x01, 0x00, 0x00} gives 65536 and the largest value is
    /// 16777215.
    /// </summary>
    public string OdometerShort(byte[] odometer)
    {
        return (Convert.ToInt32(odometer[0]) * 256 * 256 + Convert.ToInt32(odometer[1]) * 256 + Convert.ToInt32(odometer[2])).ToString();
    }

    /// <summary>
    /// Prints the four nibbles of the first two bytes as decimal numbers, high nibble before low.
    /// For example, {0x12, 0x34} gives "1234", and leading zeros stay. A nibble above 9 prints as
    /// two digits, so a first byte of 0x0A gives "010" for that byte.
    /// </summary>
    public string VUDataBlockCounter(byte[] dataBlockCounter)
    {
        string text = "";
        int highNibble = (dataBlockCounter[0] >> 4) & 0xF;
        // The leading ToString makes every + a string concatenation. Without it, the two nibbles
        // would be added as numbers.
        text = highNibble.ToString() + (dataBlockCounter[0] & 0xF);
        text = text + ((dataBlockCounter[1] >> 4) & 0xF) + (dataBlockCounter[1] & 0xF);
        return text;
    }

    /// <summary>
    /// Values 0 to 5 each get their own label, and anything else gets the unknown label.
    /// </summary>
    public string EntryTypeDailyWorkPeriod(byte entryType)
    {
        switch (entryType)
        {
            case 0:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod0;
            case 1:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod1;
            case 2:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod2;
            case 3:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod3;
            case 4:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod4;
            case 5:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriod5;
            default:
                return LanguageFunctions.entryTypeDailyWorkPeriod.entryTypeDailyWorkPeriodUnknown;
        }
    }

    /// <summary>
    /// Codes are grouped by high nibble: 0x00 to 0x0A, 0x10 to 0x18, 0x20 to 0x25, 0x30 to 0x35,
    /// and 0x40 alone. Each listed code maps to the entry whose suffix is its decimal value, so
    /// 0x23 selects eventFaultType35. Unlisted codes from 0x80 up share one label, and any other
    /// unlisted code, such as 0x0B or 0x41, gets the unknown text.
    /// </summary>
    public string EventFaultType(byte eventFaultType)
    {
        switch (eventFaultType)
        {
            case 0x00:
                return LanguageFunctions.eventFaultType.eventFaultType0;
            case 0x01:
                return LanguageFunctions.eventFaultType.eventFaultType1;
            case 0x02:
                return LanguageFunctions.eventFaultType.eventFaultType2;
            case 0x03:
                return LanguageFunctions.eventFaultType.eventFaultType3;
            case 0x04:
                return LanguageFunctions.eventFaultType.eventFaultType4;
            case 0x05:
                return LanguageFunctions.eventFaultType.eventFaultType5;
            case 0x06:
                return LanguageFunctions.eventFaultType.eventFaultType6;
            case 0x07:
                return LanguageFunctions.eventFaultType.eventFaultType7;
            case 0x08:
                return LanguageFunctions.eventFaultType.eventFaultType8;
            case 0x09:
                return LanguageFunctions.eventFaultType.eventFaultType9;
            case 0x0a:
                return LanguageFunctions.eventFaultType.eventFaultType10;
            case 0x10:
                return LanguageFunctions.eventFaultType.eventFaultType16;
            case 0x11:
                return LanguageFunctions.eventFaultType.eventFaultType17;
            case 0x12:
                return LanguageFunctions.eventFaultType.eventFaultType18;
            case 0x13:
                return LanguageFunctions.eventFaultType.eventFaultType19;
            case 0x14:
                return LanguageFunctions.eventFaultType.eventFaultType20;
            case 0x15:
                return LanguageFunctions.eventFaultType.eventFaultType21;
            case 0x16:
                return LanguageFunctions.eventFaultType.eventFaultType22;
            case 0x17:
                return LanguageFunctions.eventFaultType.eventFaultType23;
            case 0x18:
                return LanguageFunctions.eventFaultType.eventFaultType24;
            case 0x20:
                return LanguageFunctions.eventFaultType.eventFaultType32;
            case 0x21:
                return LanguageFunctions.eventFaultType.eventFaultType33;
            case 0x22:
                return LanguageFunctions.eventFaultType.eventFaultType34;
            case 0x23:
                return LanguageFunctions.eventFaultType.eventFaultType35;
            case 0x24:
                return LanguageFunctions.eventFaultType.eventFaultType36;
            case 0x25:
                return LanguageFunctions.eventFaultType.eventFaultType37;
            case 0x30:
                return LanguageFunctions.eventFaultType.eventFaultType48;
            case 0x31:
                return LanguageFunctions.eventFaultType.eventFaultType49;
            case 0x32:
                return LanguageFunctions.eventFaultType.eventFaultType50;
            case 0x33:
                return LanguageFunctions.eventFaultType.eventFaultType51;
            case 0x34:
                return LanguageFunctions.eventFaultType.eventFaultType52;
            case 0x35:
                return LanguageFunctions.eventFaultType.eventFaultType53;
            case 0x40:
                return LanguageFunctions.eventFaultType.eventFaultType64;
            default:
                // A byte never exceeds 255, so this test amounts to the top bit being set.
                if (eventFaultType >= 128 && eventFaultType <= 255)
                {
                    return LanguageFunctions.eventFaultType.eventFaultType128_255;
                }
                return LanguageFunctions.eventFaultType.eventFaultTypeUnknown;
        }
    }

    /// <summary>
    /// Values 1 to 17 get region labels. 0 and values from 18 up give "---" rather than an unknown
    /// label.
    /// </summary>
    public string RegionNumeric(byte regionNumeric)
    {
        switch (regionNumeric)
        {
            case 1:
                return LanguageFunctions.regionNumeric.regionNumeric1;
            case 2:
                return LanguageFunctions.regionNumeric.regionNumeric2;
            case 3:
                return LanguageFunctions.regionNumeric.regionNumeric3;
            case 4:
                return LanguageFunctions.regionNumeric.regionNumeric4;
            case 5:
                return LanguageFunctions.regionNumeric.regionNumeric5;
            case 6:
                return LanguageFunctions.regionNumeric.regionNumeric6;
            case 7:
                return LanguageFunctions.regionNumeric.regionNumeric7;
            case 8:
                return LanguageFunctions.regionNumeric.regionNumeric8;
            case 9:
                return LanguageFunctions.regionNumeric.regionNumeric9;
            case 10:
                return LanguageFunctions.regionNumeric.regionNumeric10;
            case 11:
                return LanguageFunctions.regionNumeric.regionNumeric11;
            case 12:
                return LanguageFunctions.regionNumeric.regionNumeric12;
            case 13:
                return LanguageFunctions.regionNumeric.regionNumeric13;
            case 14:
                return LanguageFunctions.regionNumeric.regionNumeric14;
            case 15:
                return LanguageFunctions.regionNumeric.regionNumeric15;
            case 16:
                return LanguageFunctions.regionNumeric.regionNumeric16;
            case 17:
                return LanguageFunctions.regionNumeric.regionNumeric17;
            default:
                return "---";
        }
    }

    /// <summary>
    /// Only 1 to 3 are named, and 0 and anything above 3 share the general unknown text.
    /// </summary>
    public string SpecificConditionType(byte specificConditionType)
    {
        switch (specificConditionType)
        {
            case 0x01:
                return LanguageFunctions.other.specificConditionType1;
            case 0x02:
                return LanguageFunctions.other.specificConditionType2;
            case 0x03:
                return LanguageFunctions.other.specificConditionType3;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Only 1 to 4 are named, and all other values share the general unknown text.
    /// </summary>
    public string CompanyActivityType(byte companyactivitytypevalue)
    {
        switch (companyactivitytypevalue)
        {
            case 1:
                return LanguageFunctions.other.companyActivityType1;
            case 2:
                return LanguageFunctions.other.companyActivityType2;
            case 3:
                return LanguageFunctions.other.companyActivityType3;
            case 4:
                return LanguageFunctions.other.companyActivityType4;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Returns the four high bits, most significant first, so 0xA0 gives {true, false, true,
    /// false}. The low nibble is ignored.
    /// </summary>
    public bool[] ControlType(byte controlType)
    {
        bool bit7 = (controlType & 0x80) == 128;
        bool bit6 = (controlType & 0x40) == 64;
        bool bit5 = (controlType & 0x20) == 32;
        bool bit4 = (controlType & 0x10) == 16;
        return new bool[4] { bit7, bit6, bit5, bit4 };
    }

    /// <summary>
    /// 0 gives "---" and 1 to 7 get labels. Values from 8 up give the unknown text.
    /// </summary>
    public string EquipmentType(byte equipmentType)
    {
        switch (equipmentType)
        {
            case 0x00:
                return "---";
            case 0x01:
                return LanguageFunctions.other.equipmentType1;
            case 0x02:
                return LanguageFunctions.other.equipmentType2;
            case 0x03:
                return LanguageFunctions.other.equipmentType3;
            case 0x04:
                return LanguageFunctions.other.equipmentType4;
            case 0x05:
                return LanguageFunctions.other.equipmentType5;
            case 0x06:
                return LanguageFunctions.other.equipmentType6;
            case 0x07:
                return LanguageFunctions.other.equipmentType7;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Only 1 to 4 are named, and every other value gives the unknown text.
    /// </summary>
    public string CalibrationPurpose(byte calibrationPurpose)
    {
        switch (calibrationPurpose)
        {
            case 0x01:
                return LanguageFunctions.other.calibrationPurpose1;
            case 0x02:
                return LanguageFunctions.other.calibrationPurpose2;
            case 0x03:
                return LanguageFunctions.other.calibrationPurpose3;
            case 0x04:
                return LanguageFunctions.other.calibrationPurpose4;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Decodes the whole array as ASCII, with no length check or trimming.
    /// </summary>
    public string VehicleIdentificationNumber(byte[] idNumber)
    {
        return Encoding.ASCII.GetString(idNumber);
    }

    public string WVehicleCharacteristicConstant(byte[] w)
    {
        // Two-byte big-endian value, computed as in Byte2Int: {0x12, 0x34} gives 4660.
        return (Convert.ToInt32(w[0]) * 256 + Convert.ToInt32(w[1])).ToString();
    }

    public string KConstantofRecordingEquipment(byte[] k)
    {
        // Two-byte big-endian value, as in WVehicleCharacteristicConstant.
        return (Convert.ToInt32(k[0]) * 256 + Convert.ToInt32(k[1])).ToString();
    }

    /// <summary>
    /// Two-byte big-endian value divided by 8, with integer division dropping the fraction. For
    /// example, {0x0A, 0x04} is 2564, giving 320.
    /// </summary>
    public string LTyreCircumference(byte[] l)
    {
        return ((Convert.ToInt32(l[0]) * 256 + Convert.ToInt32(l[1])) / 8).ToString();
    }

    /// <summary>
    /// Decodes the whole array as ASCII.
    /// </summary>
    public string TyreSize(byte[] tyreSize)
    {
        return Encoding.ASCII.GetString(tyreSize);
    }

    public string VUPartNumber(byte[] partNumber)
    {
        return Encoding.ASCII.GetString(partNumber);
    }

    /// <summary>
    /// Needs eight bytes. [0] is the first four bytes as a big-endian unsigned number, and [1] is
    /// the month and year from bytes 4 and 5. [2] is byte 6 as two hex digits, and [3] is the
    /// manufacturer name for byte 7, taken from the table.
    /// </summary>
    public string[] ExtendedSerialNumber(byte[] serialnumber)
    {
        string[] array = new string[4];
        // Convert.ToUInt32 keeps the arithmetic unsigned, so four 0xFF bytes print as 4294967295,
        // never as a negative number.
        array[0] = (Convert.ToUInt32(serialnumber[0]) * 256 * 256 * 256 + Convert.ToUInt32(serialnumber[1]) * 256 * 256 + Convert.ToUInt32(serialnumber[2]) * 256 + Convert.ToUInt32(serialnumber[3])).ToString();
        // Byte 4 is read as BCD: high nibble times ten plus low nibble, so 0x11 gives 11 and 0x09
        // gives 9.
        int month = serialnumber[4] / 16 * 10 + serialnumber[4] % 16;
        // Only months 1 to 12 get a name. 0 and results above 12 give the unknown text, with no
        // year appended.
        if (month < 13 && month > 0)
        {
            switch (month)
            {
                case 1:
                    array[1] = LanguageFunctions.other.month1;
                    break;
                case 2:
                    array[1] = LanguageFunctions.other.month2;
                    break;
                case 3:
                    array[1] = LanguageFunctions.other.month3;
                    break;
                case 4:
                    array[1] = LanguageFunctions.other.month4;
                    break;
                case 5:
                    array[1] = LanguageFunctions.other.month5;
                    break;
                case 6:
                    array[1] = LanguageFunctions.other.month6;
                    break;
                case 7:
                    array[1] = LanguageFunctions.other.month7;
                    break;
                case 8:
                    array[1] = LanguageFunctions.other.month8;
                    break;
                case 9:
                    array[1] = LanguageFunctions.other.month9;
                    break;
                case 10:
                    array[1] = LanguageFunctions.other.month10;
                    break;
                case 11:
                    array[1] = LanguageFunctions.other.month11;
                    break;
                case 12:
                    array[1] = LanguageFunctions.other.month12;
                    break;
            }
            // The year byte is BCD too and prints without padding or century: 0x23 gives "- 23",
            // and 0x05 gives "- 5".
            array[1] = array[1] + " - " + BCD2Int(serialnumber[5]).ToString();
        }
        else
        {
            array[1] = LanguageFunctions.other.unknown;
        }
        // Only one byte is taken, so the result is two hex digits without a hyphen.
        array[2] = BitConverter.ToString(serialnumber.Skip(6).Take(1).ToArray());
        // Any byte indexes inside the 256-entry table, and unlisted codes return the default text
        // filled in by the constructor.
        array[3] = manufacturerCodes[serialnumber[7]];
        return array;
    }

    public string CardPersonaliserID(byte cardPersonaliserID)
    {
        // Gives the same two-hex-digit output as Byte2Hex(byte).
        return BitConverter.ToString(new byte[1] { cardPersonaliserID });
    }

    public string EmbedderIcAssemblerId(byte[] embedderIcAssemblerId)
    {
        // Decodes the whole array as ASCII.
        return Encoding.ASCII.GetString(embedderIcAssemblerId);
    }

    public string ICIdentifier(byte[] icIdentifier)
    {
        // Hex digits with the hyphens removed, so {0xAB, 0x01} gives "AB01". The same form is used
        // by the next two methods.
        return BitConverter.ToString(icIdentifier).Replace("-", "");
    }

    public string ICSerialNumber(byte[] icSerialNUmber)
    {
        return BitConverter.ToString(icSerialNUmber).Replace("-", "");
    }

    public string IcManufacturingRefences(byte[] icManufacturingReferences)
    {
        return BitConverter.ToString(icManufacturingReferences).Replace("-", "");
    }

    /// <summary>
    /// Only the low three bits are examined, so higher bits never change the result. Values 0 to 5
    /// get labels, and 6 and 7 give the unknown text.
    /// </summary>
    public string ClockStop(byte clockStop)
    {
        switch (clockStop & 0x7)
        {
            case 0x00:
                return LanguageFunctions.other.clockStop0;
            case 0x01:
                return LanguageFunctions.other.clockStop1;
            case 0x02:
                return LanguageFunctions.other.clockStop2;
            case 0x03:
                return LanguageFunctions.other.clockStop3;
            case 0x04:
                return LanguageFunctions.other.clockStop4;
            case 0x05:
                return LanguageFunctions.other.clockStop5;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Returns the localized name of a code-page byte, with the same set of codes that Name and
    /// VehicleRgistrationNumber decode. Any other code gives the unknown text, while the decoders
    /// fall back to Latin-1.
    /// </summary>
    private string CodePage(byte codePage)
    {
        switch (codePage)
        {
            case 0x01:
                return LanguageFunctions.other.codePage1;
            case 0x02:
                return LanguageFunctions.other.codePage2;
            case 0x03:
                return LanguageFunctions.other.codePage3;
            case 0x05:
                return LanguageFunctions.other.codePage5;
            case 0x07:
                return LanguageFunctions.other.codePage7;
            case 0x09:
                return LanguageFunctions.other.codePage9;
            case 0x0d:
                return LanguageFunctions.other.codePage13;
            case 0x0f:
                return LanguageFunctions.other.codePage15;
            case 0x10:
                return LanguageFunctions.other.codePage16;
            case 0x50:
                return LanguageFunctions.other.codePage80;
            case 0x55:
                return LanguageFunctions.other.codePage85;
            default:
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// 0x59 gives 59. The nibbles are not range-checked, so 0x1A gives 1 * 10 + 10 = 20.
    /// </summary>
    private int BCD2Int(byte input)
    {
        int high = input >> 4;
        int low = input & 0xF;
        return high * 10 + low;
    }

    /// <summary>
    /// Splits a two-byte value into five strings: slot, driving status, card status, activity, and
    /// time of day. Bit 7 is the slot and bit 6 the driving flag. Bit 5 is the card flag, bits 4
    /// and 3 the activity, and the remaining eleven bits are minutes. When the card bit is set, the
    /// meaning of the other bits changes, as described below.
    /// </summary>
    public string[] ActivityChangeInfoForCard(byte[] activityChangeInfoData)
    {
        string[] array = new string[5];
        bool slot = (activityChangeInfoData[0] & 0x80) == 128;
        bool driving = (activityChangeInfoData[0] & 0x40) == 64;
        bool card = (activityChangeInfoData[0] & 0x20) == 32;
        // Bits 4 and 3 give a value from 0 to 3. Every value has a case, so array[3] is always
        // set.
        int activity = (activityChangeInfoData[0] & 0x18) >> 3;
        // The low three bits of byte 0 are the high part of an eleven-bit minute count whose low
        // eight bits are byte 1. For example, {0x05, 0x46} gives 5 * 256 + 70 = 1350 minutes,
        // shown as "22:30". The largest value, 2047, shows as "34:07".
        int time = activityChangeInfoData[0] & 7;
        time <<= 8;
        time += activityChangeInfoData[1];
        // With the card bit set, the slot and driving outputs become "---". The driving bit then
        // decides whether the activity label is shown with activityStatus1 appended or replaced by
        // activityStatus0 alone.
        if (card)
        {
            array[0] = "---";
            array[1] = "---";
            array[2] = LanguageFunctions.other.cardStatus1;
            if (driving)
            {
                switch (activity)
                {
                    case 0:
                        array[3] = LanguageFunctions.other.activity0;
                        break;
                    case 1:
                        array[3] = LanguageFunctions.other.activity1;
                        break;
                    case 2:
                        array[3] = LanguageFunctions.other.activity2;
                        break;
                    case 3:
                        array[3] = LanguageFunctions.other.activity3;
                        break;
                }
                array[3] = array[3] + " - " + LanguageFunctions.other.activityStatus1;
            }
            else
            {
                array[3] = LanguageFunctions.other.activityStatus0;
            }
        }
        else
        {
            // With the card bit clear, slot and driving are reported from their own bits, and the
            // activity is shown without a status suffix.
            array[0] = (slot ? LanguageFunctions.other.slotStatus1 : LanguageFunctions.other.slotStatus0);
            array[1] = (driving ? LanguageFunctions.other.drivingStatus1 : LanguageFunctions.other.drivingStatus0);
            array[2] = LanguageFunctions.other.cardStatus0;
            switch (activity)
            {
                case 0:
                    array[3] = LanguageFunctions.other.activity0;
                    break;
                case 1:
                    array[3] = LanguageFunctions.other.activity1;
                    break;
                case 2:
                    array[3] = LanguageFunctions.other.activity2;
                    break;
                case 3:
                    array[3] = LanguageFunctions.other.activity3;
                    break;
            }
        }
        // Hours and minutes are padded to two digits, and the hours can exceed 23 because the
        // count reaches 2047.
        array[4] = (time / 60).ToString("d2") + ":" + (time % 60).ToString("d2");
        return array;
    }

    /// <summary>
    /// Uses the same bit layout as ActivityChangeInfoForCard, but every flag is reported from its
    /// own bit. The card bit only chooses between the two card-status labels and never hides slot
    /// or driving.
    /// </summary>
    public string[] ActivityChangeInfoForVU(byte[] activityChangeInfoData)
    {
        string[] array = new string[5];
        bool slot = (activityChangeInfoData[0] & 0x80) == 128;
        bool driving = (activityChangeInfoData[0] & 0x40) == 64;
        bool card = (activityChangeInfoData[0] & 0x20) == 32;
        int activity = (activityChangeInfoData[0] & 0x18) >> 3;
        int time = activityChangeInfoData[0] & 7;
        time <<= 8;
        time += activityChangeInfoData[1];
        array[0] = (slot ? LanguageFunctions.other.slotStatus1 : LanguageFunctions.other.slotStatus0);
        array[1] = (driving ? LanguageFunctions.other.drivingStatus1 : LanguageFunctions.other.drivingStatus0);
        // Here the card bit feeds array[2] directly, unlike the card variant, where it changes the
        // other outputs.
        array[2] = (card ? LanguageFunctions.other.cardStatus1 : LanguageFunctions.other.cardStatus0);
        switch (activity)
        {
            case 0:
                array[3] = LanguageFunctions.other.activity0;
                break;
            case 1:
                array[3] = LanguageFunctions.other.activity1;
                break;
            case 2:
                array[3] = LanguageFunctions.other.activity2;
                break;
            case 3:
                array[3] = LanguageFunctions.other.activity3;
                break;
        }
        array[4] = (time / 60).ToString("d2") + ":" + (time % 60).ToString("d2");
        return array;
    }

    /// <summary>
    /// The low nibble describes the slot labelled 1 and the high nibble the slot labelled 2. For
    /// example, 0x21 gives "1: " + equipmentType1 + " - 2: " + equipmentType2. Values 5 to 15 in
    /// either nibble give the unknown text.
    /// </summary>
    public string CardSlotsStatus(byte cardSlotsStatus)
    {
        string text = "1: ";
        int driverSlot = cardSlotsStatus & 0xF;
        switch (driverSlot)
        {
            case 0x00:
                text += LanguageFunctions.other.equipmentTypeNoCard;
                break;
            case 0x01:
                text += LanguageFunctions.other.equipmentType1;
                break;
            case 0x02:
                text += LanguageFunctions.other.equipmentType2;
                break;
            case 0x03:
                text += LanguageFunctions.other.equipmentType3;
                break;
            case 0x04:
                text += LanguageFunctions.other.equipmentType4;
                break;
            default:
                text += LanguageFunctions.other.unknown;
                break;
        }
        text += " - 2: ";
        // Shifting a byte right by four leaves 0 to 15, so no mask is needed.
        switch (cardSlotsStatus >> 4)
        {
            case 0x00:
                text += LanguageFunctions.other.equipmentTypeNoCard;
                break;
            case 0x01:
                text += LanguageFunctions.other.equipmentType1;
                break;
            case 0x02:
                text += LanguageFunctions.other.equipmentType2;
                break;
            case 0x03:
                text += LanguageFunctions.other.equipmentType3;
                break;
            case 0x04:
                text += LanguageFunctions.other.equipmentType4;
                break;
            default:
                text += LanguageFunctions.other.unknown;
                break;
        }
        return text;
    }

    /// <summary>
    /// Values 0 to 7 get their own labels. Unlisted values from 0x80 up share one label, and 8 to
    /// 0x7F give the general unknown text.
    /// </summary>
    public string EventFaultRecordPurpose(byte eventFaultPurpose)
    {
        switch (eventFaultPurpose)
        {
            case 0x00:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose0;
            case 0x01:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose1;
            case 0x02:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose2;
            case 0x03:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose3;
            case 0x04:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose4;
            case 0x05:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose5;
            case 0x06:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose6;
            case 0x07:
                return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose7;
            default:
                // As in EventFaultType, this test amounts to the top bit being set.
                if (eventFaultPurpose >= 128 && eventFaultPurpose <= 255)
                {
                    return LanguageFunctions.eventFaultRecordPurpose.eventFaultRecordPurpose128_255;
                }
                return LanguageFunctions.other.unknown;
        }
    }

    /// <summary>
    /// Decodes the whole array as ASCII.
    /// </summary>
    public string ApprovalNumber(byte[] approvalNumber)
    {
        return Encoding.ASCII.GetString(approvalNumber);
    }

    /// <summary>
    /// Decodes the whole array as ASCII.
    /// </summary>
    public string VUSoftwareVersion(byte[] softwareVersion)
    {
        return Encoding.ASCII.GetString(softwareVersion);
    }

    /// <summary>
    /// Maps an event or fault code to an image index from 0 to 18. Codes 0x01 to 0x0A each get
    /// their own index from 0 to 9, and the 0x10 and 0x20 groups share 10 and 11. Codes 0x31 to
    /// 0x35 get 12 to 16, and 0x40 gets 17. Everything else, including 0x00 and 0x30, falls to 18.
    /// </summary>
    public int GetImageIndex(byte eventFaultType)
    {
        switch (eventFaultType)
        {
            case 0x01:
                return 0;
            case 0x02:
                return 1;
            case 0x03:
                return 2;
            case 0x04:
                return 3;
            case 0x05:
                return 4;
            case 0x06:
                return 5;
            case 0x07:
                return 6;
            case 0x08:
                return 7;
            case 0x09:
                return 8;
            case 0x0a:
                return 9;
            case 0x10:
            case 0x11:
            case 0x12:
            case 0x13:
            case 0x14:
            case 0x15:
            case 0x16:
            case 0x17:
            case 0x18:
                return 10;
            case 0x20:
            case 0x21:
            case 0x22:
            case 0x23:
            case 0x24:
            case 0x25:
                return 11;
            case 0x31:
                return 12;
            case 0x32:
                return 13;
            case 0x33:
                return 14;
            case 0x34:
                return 15;
            case 0x35:
                return 16;
            case 0x40:
                return 17;
            default:
                return 18;
        }
    }

    /// <summary>
    /// Codes 1 to 3 map to 0 to 2, and any other value to 3. This follows the same codes as
    /// SpecificConditionType.
    /// </summary>
    public int GetSpecificConditionsImageIndex(byte specificConditionType)
    {
        switch (specificConditionType)
        {
            case 0x01:
                return 0;
            case 0x02:
                return 1;
            case 0x03:
                return 2;
            default:
                return 3;
        }
    }

    /// <summary>
    /// The even values 0, 2 and 4 share index 0, and the odd values 1, 3 and 5 share index 1.
    /// Anything else gets 2, so the index follows the low bit within the range that
    /// EntryTypeDailyWorkPeriod names.
    /// </summary>
    public int GetPlacesImageIndex(byte dailyWorkPeriodType)
    {
        switch (dailyWorkPeriodType)
        {
            case 0x00:
            case 0x02:
            case 0x04:
                return 0;
            case 0x01:
            case 0x03:
            case 0x05:
                return 1;
            default:
                return 2;
        }
    }

    /// <summary>
    /// PDFsharp 6 no longer turns a Bitmap into an XImage by itself, so the bitmap is handed over
    /// as a PNG stream.
    /// </summary>
    public PdfSharp.Drawing.XImage XImageFromBitmap(System.Drawing.Bitmap bitmap)
    {
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        // PNG is lossless, so the pixels, including transparency, reach the PDF image unchanged.
        bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
        return PdfSharp.Drawing.XImage.FromStream(stream);
    }

    /// <summary>
    /// The name chosen in a save dialog, with ".pdf" appended unless it already ends in it.
    /// </summary>
    public string PdfFileName(string fileName)
    {
        // The comparison ignores case, so "report.PDF" is kept as it is, while "report" becomes
        // "report.pdf". A null name throws.
        return fileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? fileName : fileName + ".pdf";
    }

    /// <summary>
    /// Asks the desktop to show a saved file in its default program. Mono's shell execute never
    /// hands a document to xdg-open, so under Mono xdg-open is started directly.
    /// </summary>
    public void ShowFile(string fileName)
    {
        // Type.GetType finds Mono.Runtime only when running on Mono. The path is wrapped in double
        // quotes so that a name with spaces reaches xdg-open as one argument.
        if (Type.GetType("Mono.Runtime") != null)
            System.Diagnostics.Process.Start("xdg-open", "\"" + fileName + "\"");
        else
            System.Diagnostics.Process.Start(fileName);
    }
}
