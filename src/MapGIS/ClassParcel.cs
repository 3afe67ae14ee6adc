
namespace MapGIS.Data.MP
{
    public class ClassParcel
    {
    }
}
