/*
 * Panel contract: show, hide, open a file with a bool result, and report error text.
 */
namespace ElteNo
{
    public interface IMediaPanel
    {
        void ShowPanel();
        void HidePanel();
        bool Navigate(string file);
        string GetError();
    }
}
