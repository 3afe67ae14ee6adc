using System.Xml.Serialization;

namespace MapGIS.Data.MP
{
    /// <summary>
    /// A boundary point as the KPT gives it: X is the northing, Y the easting.
    /// </summary>
    public class ClassPoint
    {
        [XmlAttribute]
        public double X;
        [XmlAttribute]
        public double Y;
    }
}
