// Stands in for NetParamLibCS.CultureConverter (outside library): translates user-interface text
// through the translator the program sets; without one the key is the text.
namespace NetParamLibCS
{
    public static class CultureConverter
    {
        public static Translator ActiveTranslator { get; set; }

        public static string translate(string key)
        {
            Translator translator = ActiveTranslator;
            return translator == null ? key : translator.translate(key);
        }
    }
}
