/*
 * A plain data holder for one GPS sample's integer fields, with no behaviour or checks.
 */
using System;

namespace WindowsFormsApplication1
{
    public class GPS_Point
    {
        public int latitude;
        public int longitude;
        public short altitude;
        public sbyte tilt_angle;
        public UInt16 track;
        public UInt16 instant_speed;
    }
}
