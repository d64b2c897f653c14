/*
 * Groups a numbered navigation's timestamp, sampling byte and array of GPS_Point samples.
 */
using System;

namespace WindowsFormsApplication1
{
    public class Navigation
    {
        public int Navigation_number;
        public DateTime Date_time;
        public byte Sampling_time;
        public GPS_Point[] GPS_Points;
    }
}
