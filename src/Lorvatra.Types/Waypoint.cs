/*
 * Stores one waypoint's number, name and latitude and longitude texts for data binding. Each
 * setter compares against the stored field and calls Changed only when the value differs, so
 * writing back an equal value raises nothing.
 */
using System;
using System.ComponentModel;

namespace Lorvatra.Types
{
    /// <summary>
    /// One row of the waypoint grid. PropertyChanged is raised only when a value really
    /// changes, so the normalising edits of WPBindingSource_CurrentItemChanged settle.
    /// </summary>
    public class Waypoint : INotifyPropertyChanged
    {
        private short wp_number;
        private string wp_name = "";
        /// <summary>
        /// New rows start with zero-valued coordinate texts instead of empty strings.
        /// </summary>
        private string wp_latitude = "N00°00.000'";
        private string wp_longitude = "E000°00.000'";

        public event PropertyChangedEventHandler PropertyChanged;

        public short Wp_number
        {
            get { return wp_number; }
            // The name given to Changed must match the property name exactly for bound controls to
            // refresh.
            set { if (wp_number != value) { wp_number = value; Changed("Wp_number"); } }
        }

        public string Wp_Name
        {
            get { return wp_name; }
            set { if (wp_name != value) { wp_name = value; Changed("Wp_Name"); } }
        }

        public string Wp_Latitude
        {
            get { return wp_latitude; }
            set { if (wp_latitude != value) { wp_latitude = value; Changed("Wp_Latitude"); } }
        }

        public string Wp_Longitude
        {
            get { return wp_longitude; }
            set { if (wp_longitude != value) { wp_longitude = value; Changed("Wp_Longitude"); } }
        }

        private void Changed(string property)
        {
            // With no subscriber, nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
