using System;
using System.Collections.Generic;
using System.Windows.Forms; // Forms, Form
using System.Threading; // track
using System.IO; // file
using System.IO.Ports; // Serial COM Port
using WindowsFormsApplication.Properties;

using Lorvatra.Types;

namespace WindowsFormsApplication1
{
    public partial class Main : System.Windows.Forms.Form
    {
        #region Software infos & constants & variables declaration
        public static bool Routes_screen_is_displayed = false;
        /*------------
        COM port variables
        */
        public static volatile Boolean COM_Port_Received_READ_MEMORY_ADRESS_FROM = false;
        public static volatile Boolean COM_Port_Received_WRITE_MEMORY_ADRESS_FROM = false;
        /// <summary>
        /// volatile covers only the array reference; writes to its elements get no extra ordering
        /// guarantee between threads.
        /// </summary>
        public static volatile byte[] RX_buffer = new byte[5000];
        public static byte[] buffer_WP_Data_Received = new byte[1200];

        private delegate void SetTextCallback(string text);
        private delegate void SetTextCallbackBoxAntenna(string text);

        public static volatile byte Rx_Retry = 0;
        public static byte CC2500_NS_DEVICE_ADDRESS = 59;
        public static byte CC2500_NS360RC_DEVICE_ADDRESS = 59;

        public static volatile USB_COMMUNICATION_STATE_MACHINE Communication_State = USB_COMMUNICATION_STATE_MACHINE.NOT_CONNECTED;
        public enum USB_COMMUNICATION_STATE_MACHINE
        {
            NOT_CONNECTED,
            NOT_CONNECTED_CHECKING_COM_PORT,
            CONNECTED
        };
        // state used by software when it receives a frame
        public enum LORVATRA_DEVICE_COMMUNICATION_STATE_MACHINE
        {
            NOT_CONNECTED,
            CONNECTED
        };

        public enum WP_DATA_RECEIVE
        {
            IDLE,
            ON_GOING
        };

        /// <summary>
        /// 0x8005 is the CRC-16 polynomial x^16 + x^15 + x^2 + 1 in its normal, non-reflected form.
        /// </summary>
        private static int CRC16_POLY = 0x8005;

        // Waypoint records and the setup block in device memory
        private const int WP_RECORD_LENGTH = 12;
        private const int SETUP_DATA_LENGTH = 19;

        // GPS_KML_template index
        private const int KmlTrailerLastLine = 20;

        // Device and dongle request codes
        private const byte NS_GET_ID = 133;
        private const byte NS360RC_GET_SERIAL_NUMBER_RQ = 178;
        private const byte READ_MEMORY_ADRESS_FROM = 205;
        private const byte SEND_NOW_TO_CC2500 = 0xF2;
        private const byte GET_SOFT_DONGLE_BOOT_LOADER_VERSION = 156;
        private const byte NS360RC_ERASE_FIRMWARE_UPDATE_FLAG_RQ = 77;
        private const byte NS360RC_CRC_CHECK_RQ = 100;

        // Device memory addresses
        private const int FLASH_DATA_WP_START_ADDR = 0x1000;
        private const int EEPROM_WRITE_WP_START_ADDR = 0x81000;
        private int base_offset = 0;
        #endregion

        /// <summary>
        /// These capacities are fixed: an index past 99, or past 9999 for cells, throws
        /// IndexOutOfRangeException instead of growing the array.
        /// </summary>
        public static DataGridViewColumn[] columns = new DataGridViewColumn[100];
        public static DataGridViewRowCollection[] rows_collection = new DataGridViewRowCollection[100];
        public static string[] cells = new string[10000];
       
        #region Functions used to convert latitude and longitude
        // Convert latitude and longitude values into degree decimals
        public static double? Wp_Convertlongitudetodegdecimal(string value)
        {
            // Parses text such as "E12°34.567'". Index 0 must be a sign or hemisphere letter and
            // is never read as a digit. After it come at most 3 degree digits, at most 2 minute
            // digits and at most 3 fraction digits. The result is not true decimal degrees: the
            // integer part is degrees and the fraction is minutes / 100. For example,
            // "E12°34.567'" gives 12.34567 and "W12°34.5'" gives -12.345. Any malformed input
            // returns null.
            int index_symbole_degre;
            int index_symbole_point;
            int index_symbole_minutes;
            int wp_longitude_degdec = 0;
            int wp_longitude_minutesdec = 0;
            int i;

            // Verify value isn't null
            if (value == null)
            {
                return null;
            }
            // Check if the string has the right formatting
            index_symbole_degre = value.IndexOf('°');       // find index of symbole degre
            index_symbole_point = value.IndexOf('.');       // find index of symbole .
            index_symbole_minutes = value.IndexOf('\'');     // find index of symbole '
            if ((index_symbole_degre == -1) ||
                (index_symbole_point == -1) ||
                (index_symbole_minutes == -1))
            {
                return null;
            }
            // W and O both mark west, so strings written by Wp_Convertfloatlongitudetostring in
            // either language parse back.
            if (!(value.StartsWith("-") || value.StartsWith("+") || value.StartsWith("E") || value.StartsWith("W") || value.StartsWith("O")))
            {
                return null;
            }
            if (!(index_symbole_degre <= 4)) // 180°MM.mmm'
            {
                return null;
            }
            // At most 2 minute digits may sit between the degree sign and the point.
            if (!(index_symbole_point <= 3 + index_symbole_degre))
            {
                return null;
            }
            if (!(index_symbole_minutes <= 4 + index_symbole_point)) // 180°59.999'
            {
                return null;
            }

            // Decode the degree decimal part
            for (i = 1; i < index_symbole_degre ; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_longitude_degdec = (value[i] - '0') + (10 * wp_longitude_degdec);
            }

            // Decode the minutes decimal part
            wp_longitude_minutesdec = 0;
            for (i = (index_symbole_degre+1); i < index_symbole_point; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_longitude_minutesdec = (value[i] - '0') + (10 * wp_longitude_minutesdec);
            }
            // Check if value is lower than 60
            if (wp_longitude_minutesdec > 59)
            {
                return null;
            }

            // Decode the d.m decimal part
            if (value.EndsWith(".'"))
            {
                return null;                                                    // Value can't End with a point
            }
            for (i=(index_symbole_point+1); i < index_symbole_minutes ; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                // Fraction digits are appended to the whole minutes, so "34.5" builds 345 here.
                wp_longitude_minutesdec = (value[i] - '0') + (10 * wp_longitude_minutesdec);
            }
            // Scale to thousandths of a minute: 345 becomes 34500 and 3456 becomes 34560, so
            // "34.5" and "34.500" give the same value.
            if (index_symbole_minutes == (2 + index_symbole_point))
            {
                wp_longitude_minutesdec = wp_longitude_minutesdec * 100;
            }
            else if (index_symbole_minutes == (3 + index_symbole_point))
            {
                wp_longitude_minutesdec = wp_longitude_minutesdec * 10;
            }

            // Check if value is < 180 degrees
            if (wp_longitude_degdec > 180)
            {
                return null;
            }
            // Check if value is <= 60 degrees therefore decimal degrees is not > 0 since 59.999
            if ((wp_longitude_degdec == 180) && (wp_longitude_minutesdec != 0))
            {
                return null;
            }

            // Convert the value into an unique variable: 
            wp_longitude_degdec = wp_longitude_degdec * 100000 + wp_longitude_minutesdec;

            // Check if the longitude is negative
            if (value.StartsWith("-")||(value.StartsWith("W")|| value.StartsWith("O")))
            {
                wp_longitude_degdec = -wp_longitude_degdec;                   // Longitude is negative
            }

            // The packed int is degrees * 100000 plus thousandths of a minute. 12°34.567' packs to
            // 1234567 and divides to 12.34567. The largest value, 18000000, fits in an int.
            return wp_longitude_degdec / 100000.00000;
        }

        // Convert latitude and longitude values into degree decimals
        public static double? Wp_Convertlatitudetodegdecimal(string value)
        { 
            // Same grammar as the longitude parser, but with at most 2 degree digits and N, S or a
            // sign in front. It uses the same degrees-plus-minutes/100 packing: "N45°30.5'" gives
            // 45.305 and "S45°30.567'" gives -45.30567.
            int index_symbole_degre;
            int index_symbole_point;
            int index_symbole_minutes;
            double wp_latitude_degdec = 0;
            float wp_latitude_minutesdec = 0;
            int i;

            // Verify value isn't null
            if (value == null)
            {
                return null;
            }
            // Check if the string has the right formatting
            index_symbole_degre = value.IndexOf('°');       // find index of symbole degre
            index_symbole_point = value.IndexOf('.');       // find index of symbole .
            index_symbole_minutes = value.IndexOf('\'');     // find index of symbole '
            if ((index_symbole_degre == -1) ||
                (index_symbole_point == -1) ||
                (index_symbole_minutes == -1))
            {
                return null;
            }
            if (!(value.StartsWith("-") || value.StartsWith("+") || value.StartsWith("N") || value.StartsWith("S")))
            {
                return null;
            }
            if (!(index_symbole_degre <= 3)) // -90°MM.mmmm'
            {
                return null;
            }
            if (!(index_symbole_point <= 3 + index_symbole_degre))
            {
                return null;
            }
            if (!(index_symbole_minutes <= 4 + index_symbole_point)) // -89°59.9999'
            {
                return null;
            }

            // Decode the degree decimal part
            for (i = 1; i < index_symbole_degre; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_degdec = (value[i] - '0') + (10 * wp_latitude_degdec);
            }

            // Decode the minutes decimal part
            wp_latitude_minutesdec = 0;
            for (i=(index_symbole_degre+1) ; i < index_symbole_point; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_minutesdec = (value[i] - '0') + (10 * wp_latitude_minutesdec);
            }
            // Check if value is lower than 60
            if (wp_latitude_minutesdec > 59)
            {
                return null;
            }

            // Decode the d.m decimal part
            if (value.EndsWith(".'"))
            {
                return null;                                                    // Value can't End with a point
            }
            for (i=(index_symbole_point+1); i < index_symbole_minutes; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_minutesdec = (value[i] - '0') + (10 * wp_latitude_minutesdec);
            }

            // pad the minute decimal part with 2 '0'
            wp_latitude_minutesdec = wp_latitude_minutesdec * 100;

            // After the x100 padding the value is in units of 1e-5 minute: "30.5" becomes 3050000,
            // and dividing by 10^7 yields 0.305. The float stays exact, because the largest value
            // (5999900 for 59.999') is below 2^24.
            if (index_symbole_minutes == (2 + index_symbole_point))
            {
                wp_latitude_minutesdec = wp_latitude_minutesdec * 100;
            }
            else if (index_symbole_minutes == (3 + index_symbole_point))
            {
                wp_latitude_minutesdec = wp_latitude_minutesdec * 10;
            }

            // Check if value is < 90 degrees
            if (wp_latitude_degdec > 90)
            {
                return null;
            }
            // Check if value is <= 60 degrees therefore decimal degrees is not > 0 since 59.999
            if ((wp_latitude_degdec == 90) && (wp_latitude_minutesdec != 0))
            {
                return null;
            }

            // Convert the value into an unique variable: 
            wp_latitude_degdec = wp_latitude_degdec + wp_latitude_minutesdec / 10000000;

            // Check if the latitude is negative
            if (value.StartsWith("-") || value.StartsWith("S"))
            {
                wp_latitude_degdec = -wp_latitude_degdec;                   // Latitude is negative
            }

            // The value is rounded to 6 decimals and then narrowed to float precision, about 7
            // significant digits, before being widened back to double.
            wp_latitude_degdec = (float)Math.Round(wp_latitude_degdec,6);
            return wp_latitude_degdec;
        }

        // Convert latitude and longitude values stored in the EEPROM into dd°mm.mmm'
        public string Wp_Convertfloatlatitudetostring(double value)
        {
            // Inverse of the Wp_ parsers: the input is degrees plus minutes / 100, so 45.305 gives
            // "N45°30.5'". A whole number of minutes gets ".000" appended (45.3 gives
            // "N45°30.000'"). Minutes are not zero-padded (45.05 gives "N45°5.000'"), and 0 is
            // written as north.
            String Str;
            double Degrees;

            // Start the buffer
            Str = "";

            // Check if the latitude is negative
            if (value < 0)
            {
                Str += ("S");                                                   // Latitude is South
                value = Math.Abs(value);                                        // make the latitude value positive
            }
            else
            {
                Str += ("N");                                                   // Latitude is North
            }
            Degrees = Math.Truncate(value);
            Str += Degrees.ToString() + '°';                                 // insert Degrees
            value -= Degrees;
            value *= 100;
            // Rounding to 3 decimals keeps the thousandth of a minute and hides binary noise such
            // as 30.4999999.
            value = Math.Round(value, 3);
            if (value == Math.Truncate(value))
            {
                Str += value.ToString() + ".000'";                             // insert M.MMMM
            }
            else
            {
                Str += value.ToString() + '\'';                                 // insert M.MMM
            }

            // Return buffer
            return Str;
        }

        // Convert latitude and longitude values stored in the EEPROM into dd°mm.mmm'
        public string Wp_Convertfloatlongitudetostring(double value)
        {
            // Same layout as the latitude formatter. West is written O when the language setting
            // is exactly "Francais" and W otherwise; the longitude parsers accept both letters.
            String Str;
            double Degrees;

            // Start the buffer
            Str = "";

            // Check if the longitude is negative
            if (value < 0)
            {
                if (param_user.language == "Francais")
                {
                    Str += ("O");                                               // Longitude is West
                }
                else
                {
                    Str += ("W");                                               // Longitude is West
                }
                value = Math.Abs(value);                                        // make the longitude value positive
            }
            else
            {
                Str += ("E");                                                   // Longitude is East
            }
            Degrees = Math.Truncate(value);
            Str += Degrees.ToString() + '°';                                 // insert Degrees
            value -= Degrees;
            value *= 100;
            value = Math.Round(value, 3);
            if (value == Math.Truncate(value))
            {
                Str += value.ToString() + ".000'";                             // insert M.MMMM
            }
            else
            {
                Str += value.ToString() + '\'';                                 // insert M.MMM
            }

            // Return buffer
            return Str;
        }

        /// <summary>
        /// Function used to display GPX lat or long degree Decimal Min
        /// </summary>
        /// <param name="value"></param> in 1.10-6°
        /// <returns></returns>
        private string GPXConvertdegdecimaltolongitudeMinDecimal(int value)
        {

            // The input is in millionths of a degree (true decimal degrees). The output is degrees
            // and minutes to a thousandth, so 45508333 gives "E45°30.500'". Anything beyond ±180°
            // returns null.
            String Str;
            int Degree;

            // Verify the longitude degree
            if (Math.Abs(value) > 180000000)
            {
                return null;                                                       // Degree is out of bonds
            }

            // Start the buffer
            Str = "";                                                           // Reset the Longitude string

            // Check if the longitude is negative
            if (value < 0)                                                  // Check if the value is negative
            {
                if (param_user.language == "Francais")
                {
                    Str += ("O");                                               // Longitude is negative
                }
                else
                {
                    Str += ("W");                                               // Longitude is negative
                }
            }
            else
            {
                Str += ("E");                                                   // Longitude is positive
            }

            // Insert the Degrees
            Degree = Math.Abs(value);                                       // make the value positive
            int degree =  Degree / 1000000;

            // Transform value to mm.mm
            Degree =  Degree - (degree * 1000000);            // substract the degree to the value
            // The remainder in millionths of a degree times 0.6 gives ten-thousandths of a minute,
            // so 508333 becomes 304999. The long arithmetic keeps 999999 * 600000 from overflowing
            // int.
            Degree = (int) (Degree * 600000L / 1000000L);       // convert the decimal portion into minute

            // Insert the MM.MM
            int mm = Degree / 10000;                                        // resolution of 0.01 minute is 592m
            Degree = Degree - (mm * 10000);
            // The ten-thousandths are rounded to thousandths (resolution of 0.001 minute is
            // 59.2m), half up: 4995 prints "500", and 9999 carries into the minutes, as 60
            // minutes carry into the degrees.
            Degree = (Degree + 5) / 10;
            if (Degree == 1000) { Degree = 0; mm++; }
            if (mm == 60) { mm = 0; degree++; }
            Str += degree + "°";                                                // insert Degrees
            // Left-pad to 3 digits so that 42 keeps its leading zero as "042".
            String number = Degree.ToString("000");

            // Whole minutes are not padded, so 5 minutes prints as "5.".
            Str += mm + ".";                                                    // insert MM
            Str += number + "'";

            // Return buffer
            return Str;
        }

        /// <summary>
        /// Function used to display a latitude of the boat into degrees°minutes.mmm'
        /// </summary>
        /// <param name="value"></param> in 1.10-6°
        /// <returns></returns>
        private string GPXConvertdegdecimaltolatitudeMinDecimal(int value)
        {

            // Same steps as the longitude formatter, with a ±90° limit and N/S, so -45508333 gives
            // "S45°30.500'".
            String Str;
            int Degree;

            // Verify the latitude degree
            if (Math.Abs(value) > 90000000)
            {
                return null;                                                    // Degree is out of bonds
            }

            // Start the buffer
            Str = "";                                                           // Reset the Latitude string

            // Check if the latitude is negative
            if (value < 0)                                                      // Check if the value is negative
            {
                Str += ("S");                                                   // Latitude is negative
            }
            else
            {
                Str += ("N");                                                   // Latitude is positive
            }

            // Insert the Degrees
            Degree = Math.Abs(value);                                           // make the value positive
            int degree = Degree / 1000000;

            // Transform value to mm.mm
            Degree = Degree - (degree * 1000000);            // substract the degree to the value
            Degree = (int)(Degree * 600000L / 1000000L);       // convert the decimal portion into minute

            // Insert the MM.MM
            int mm = Degree / 10000;                                        // resolution of 0.01 minute is 592m
            Degree = Degree - (mm * 10000);
            Degree = (Degree + 5) / 10;                                     // resolution of 0.001 minute is 59.2m
            if (Degree == 1000) { Degree = 0; mm++; }
            if (mm == 60) { mm = 0; degree++; }
            Str += degree + "°";                                                // insert Degrees
            string number = Degree.ToString("000");

            Str += mm + ".";                                                    // insert MM
            Str += number + "'";

            // Return buffer
            return Str;
        }

        public static float? GPXConvertStringLatitudetoDoubleDegDecimal(string value) //convert string to decimal degrees
        {
            // Same input grammar as Wp_Convertlatitudetodegdecimal, but this returns true decimal
            // degrees. The minutes are scaled by 10/6 before packing, so "N45°30.5'" gives about
            // 45.508333.
            int index_symbole_degre;
            int index_symbole_point;
            int index_symbole_minutes;
            float wp_latitude_degdec = 0;
            float wp_latitude_minutesdec = 0;
            int i;
            float Latitude_dec;

            // Verify value isn't null
            if (value == null)
            {
                return null;
            }

            // Check if the string has the right formatting
            index_symbole_degre = value.IndexOf('°');       // find index of symbole degre
            index_symbole_point = value.IndexOf('.');       // find index of symbole .
            index_symbole_minutes = value.IndexOf('\'');     // find index of symbole '
            if ((index_symbole_degre == -1) ||
                (index_symbole_point == -1) ||
                (index_symbole_minutes == -1))
            {
                return null;
            }
            if (!(value.StartsWith("-") || value.StartsWith("+") || value.StartsWith("N") || value.StartsWith("S")))
            {
                return null;
            }
            if (!(index_symbole_degre <= 3)) // -90°MM.mmmm'
            {
                return null;
            }
            if (!(index_symbole_point <= 3 + index_symbole_degre))
            {
                return null;
            }
            if (!(index_symbole_minutes <= 4 + index_symbole_point)) // -89°59.9999'
            {
                return null;
            }

            // Decode the degree decimal part
            for (i = 1; i < index_symbole_degre; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_degdec = (value[i] - '0') + (10 * wp_latitude_degdec);
            }

            // Decode the minutes decimal part
            wp_latitude_minutesdec = 0;
            for (i = (index_symbole_degre + 1); i < index_symbole_point; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_minutesdec = (value[i] - '0') + (10 * wp_latitude_minutesdec);
            }
            // Check if value is lower than 60
            if (wp_latitude_minutesdec > 59)
            {
                return null;
            }

            // Decode the d.m decimal part
            if (value.EndsWith(".'"))
            {
                return null;                                                    // Value can't End with a point
            }
            for (i=(index_symbole_point+1); i < index_symbole_minutes; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_latitude_minutesdec = (value[i] - '0') + (10 * wp_latitude_minutesdec);
            }

            // pad the minute decimal part with 2 '0'
            wp_latitude_minutesdec = wp_latitude_minutesdec * 100;            

            if (index_symbole_minutes == (2 + index_symbole_point))
            {
                wp_latitude_minutesdec = wp_latitude_minutesdec * 100;
            }
            else if (index_symbole_minutes == (3 + index_symbole_point))
            {
                wp_latitude_minutesdec = wp_latitude_minutesdec * 10;
            }
            // 3050000 (30.5' in units of 1e-5 minute) times 10/6 gives about 5083333, the fraction
            // of a degree in units of 1e-7.
            wp_latitude_minutesdec = wp_latitude_minutesdec * 10/6;             // convert into degree

            // Check if value is < 90 degrees
            if (wp_latitude_degdec > 90)
            {
                return null;
            }
            // Check if value is <= 60 degrees therefore decimal degrees is not > 0 since 59.999
            if ((wp_latitude_degdec == 90) && (wp_latitude_minutesdec != 0))
            {
                return null;
            }

            // Convert the value into an unique variable: 
            Latitude_dec = (float)wp_latitude_minutesdec / (float)10000000;
            wp_latitude_degdec = wp_latitude_degdec + Latitude_dec;
            
            // Check if the latitude is negative
            if ((value.StartsWith("-") || value.StartsWith("S")))
            {
                wp_latitude_degdec = -wp_latitude_degdec;                   // Latitude is negative
            }

            wp_latitude_degdec = (float)Math.Round(wp_latitude_degdec,6);
            return wp_latitude_degdec;
        }

        public static float? GPXConvertStringLongitudetoDoubleDegDecimal(string value) //convert string to decimal degrees
        {
            // Longitude counterpart that returns true decimal degrees: "E2°15.0'" gives 2.25 and
            // "W2°15.0'" gives -2.25.
            int index_symbole_degre;
            int index_symbole_point;
            int index_symbole_minutes;
            float wp_longitude_degdec = 0;
            int wp_longitude_minutesdec = 0;
            int i;
            float Longitude_dec;

            // Verify value isn't null
            if (value == null)
            {
                return null;
            }

            // Check if the string has the right formatting
            index_symbole_degre = value.IndexOf('°');       // find index of symbole degre
            index_symbole_point = value.IndexOf('.');       // find index of symbole .
            index_symbole_minutes = value.IndexOf('\'');     // find index of symbole '
            if ((index_symbole_degre == -1) ||
                (index_symbole_point == -1) ||
                (index_symbole_minutes == -1))
            {
                return null;
            }
            if (!(value.StartsWith("-") || value.StartsWith("+") || value.StartsWith("E") || value.StartsWith("W") || value.StartsWith("O")))
            {
                return null;
            }
            if (!(index_symbole_degre <= 4)) // 180°MM.mmm'
            {
                return null;
            }
            if (!(index_symbole_point <= 3 + index_symbole_degre))
            {
                return null;
            }
            if (!(index_symbole_minutes <= 4 + index_symbole_point)) // 180°59.999'
            {
                return null;
            }

            // Decode the degree decimal part
            for (i = 1; i < index_symbole_degre ; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_longitude_degdec = (value[i] - '0') + (10 * wp_longitude_degdec);
            }

            // Decode the minutes decimal part
            wp_longitude_minutesdec = 0;
            for (i = (index_symbole_degre+1); i < index_symbole_point; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_longitude_minutesdec = (value[i] - '0') + (10 * wp_longitude_minutesdec);
            }
            // Check if value is lower than 60
            if (wp_longitude_minutesdec > 59)
            {
                return null;
            }

            // Decode the d.m decimal part
            if (value.EndsWith(".'"))
            {
                return null;                                                    // Value can't End with a point
            }
            for (i=(index_symbole_point+1); i < index_symbole_minutes ; i++)
            {
                if ((value[i] < '0') || (value[i] > '9'))
                {
                    return null;
                }
                wp_longitude_minutesdec = (value[i] - '0') + (10 * wp_longitude_minutesdec);
            }

            // pad the minute decimal part with 2 '0'
            wp_longitude_minutesdec = wp_longitude_minutesdec * 100;

            if (index_symbole_minutes == (2 + index_symbole_point))
            {
                wp_longitude_minutesdec = wp_longitude_minutesdec * 100;
            }
            else if (index_symbole_minutes == (3 + index_symbole_point))
            {
                wp_longitude_minutesdec = wp_longitude_minutesdec * 10;
            }
            // Multiplying by 10 before dividing by 6 makes integer division lose less than one
            // unit (1e-7 degree). The largest intermediate, 59999000, fits in an int. Example:
            // 1500000 becomes 2500000.
            wp_longitude_minutesdec = wp_longitude_minutesdec * 10 / 6;

            // Check if value is < 180 degrees
            if (wp_longitude_degdec > 180)
            {
                return null;
            }
            // Check if value is <= 60 degrees therefore decimal degrees is not > 0 since 59.999
            if ((wp_longitude_degdec == 180) && (wp_longitude_minutesdec != 0))
            {
                return null;
            }

            // Convert the value into an unique variable: 
            Longitude_dec = wp_longitude_minutesdec / (float)10000000;
            wp_longitude_degdec = wp_longitude_degdec + Longitude_dec;

            // Check if the longitude is negative
            if (value.StartsWith("-") || (value.StartsWith("W") || value.StartsWith("O")))
            {
                wp_longitude_degdec = -wp_longitude_degdec;                   // Longitude is negative
            }

            wp_longitude_degdec = (float)Math.Round(wp_longitude_degdec,6);
            return wp_longitude_degdec;
        }
        #endregion

        /// <summary>
        /// The language value read here picks O or W for west; only the exact string "Francais"
        /// selects O.
        /// </summary>
        private static WindowsFormsApplication.Properties.Settings param_user = new WindowsFormsApplication.Properties.Settings();

        /// <summary>
        /// These defaults use the format the parsers accept, and both parse to 0.
        /// </summary>
        private static string Previous_WP_Long = "E000°00.000'";
        private static string Previous_WP_Lat = "N00°00.000'";

        // callback object
        public class StateObjClass
        {
            // Used to hold parameters for calls to TimerTask.
            public int SomeValue;
            /// <summary>
            /// Keeping the timer here lets code that receives this object change or dispose that
            /// timer.
            /// </summary>
            public System.Threading.Timer TimerReference;
            public bool TimerCanceled;
            public bool TimerEnabled;
        }

        private static bool timer3_active = true;
        private static bool timer250ms_active = true;
    }
}
