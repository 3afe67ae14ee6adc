using System.Collections.Generic;
using MapGIS.Data.MP;

namespace MapGIS.Data
{
    /// <summary>
    /// A scheme of land plots on a KPT: its name, the KPT file in ClassMSF.KPTPath it rests on
    /// and that KPT's parcels. Saved as XML in a .srzu file.
    /// </summary>
    public class ClassSRZUonKPT
    {
        public string Name = string.Empty;
        public string KPTFile = string.Empty;
        public List<ClassParcel> Parcels = new List<ClassParcel>();
    }
}
