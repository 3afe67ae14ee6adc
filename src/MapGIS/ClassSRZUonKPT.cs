
namespace MapGIS.Data
{
    public class ClassSRZUonKPT
    {
    }
}
