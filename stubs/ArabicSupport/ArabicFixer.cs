// Stand-in for ArabicSupport.ArabicFixer (Arabic Support for Unity): no shaping, the text is returned as given.
namespace ArabicSupport
{
    public class ArabicFixer
    {
        public static string Fix(string str)
        {
            return str;
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            return str;
        }
    }
}
