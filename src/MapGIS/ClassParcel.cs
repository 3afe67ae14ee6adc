using System.Collections.Generic;
using System.Xml.Serialization;

namespace MapGIS.Data.MP
{
    /// <summary>
    /// A parcel of the KPT: its cadastral number and its boundary points in order.
    /// </summary>
    public class ClassParcel
    {
        [XmlAttribute]
        public string CadastralNumber = string.Empty;
        public List<ClassPoint> Points = new List<ClassPoint>();
    }
}
