namespace MapGIS.Data
{
    /// <summary>
    /// A scheme of land plots on a KPT, as the hidden scheme items keep it in ClassMSF.SRZUonKPT.
    /// No user reaches those items, so it holds nothing.
    /// </summary>
    public class ClassSRZUonKPT
    {
    }

    // MapGIS.Data.MP, which FormMain's usings name; it holds nothing.
    namespace MP
    {
    }
}
