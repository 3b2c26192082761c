// Stands in for NetParamLibCS.Translator (outside library): what CultureConverter asks for the
// text of a key (ObsaVex.ZalrevelTranslator implements it).
namespace NetParamLibCS
{
    public interface Translator
    {
        string translate(string key);
    }
}
