using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Lorvatra.Types
{
    /// <summary>
    /// The waypoint list that WPBindingSource holds; its AddNew makes a Waypoint.
    /// </summary>
    public class Waypoints : BindingList<Waypoint>
    {
        /// <summary>
        /// The list as XML text.
        /// </summary>
        public string Xml
        {
            get
            {
                using (StringWriter writer = new StringWriter())
                {
                    new XmlSerializer(typeof(List<Waypoint>)).Serialize(writer, new List<Waypoint>(this));
                    return writer.ToString();
                }
            }
        }
    }
}
