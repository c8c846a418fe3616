// Stand-in for the maker's LangStrResource library. There are no language packs here, so a text
// asked for by its key is answered with the text it is called on.
namespace LangStrResource
{
    public static class LangStrExtension
    {
        public static string GetLangStrEx(this string text, string key)
        {
            return text;
        }
    }
}
