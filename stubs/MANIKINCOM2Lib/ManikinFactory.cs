// Stands in for the LinkBox COM library's manikin factory interface (MANIKINCOM2Lib, outside COM
// interop). The program creates the factory by its COM class id; with no LinkBox driver
// registered that creation fails, so nothing implements this here.
namespace MANIKINCOM2Lib
{
    public interface ManikinFactory
    {
        void AllowManikin(string manikinType);
        void SetMaxNumberOfManikins(int count);
        void initAllKeepOpen(int fastScan);
        void getProgress(ref int numberFound, ref int numberFinished);
        int getNumberOfManikins();
        ZalrevelManikin getManikin(int index);
        void CancelInitialisation();
    }
}
