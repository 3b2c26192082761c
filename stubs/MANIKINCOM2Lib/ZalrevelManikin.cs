// Stands in for the LinkBox COM library's manikin interface (MANIKINCOM2Lib, outside COM interop).
namespace MANIKINCOM2Lib
{
    public interface ZalrevelManikin
    {
        string getType();
    }
}
