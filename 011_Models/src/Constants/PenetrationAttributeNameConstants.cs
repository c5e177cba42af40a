/*
 * Attribute names that penetration items carry; PenetrationExtensions looks up the same literal
 * strings, so the two must change together.
 */
namespace Models.Constants
{
    public class PenetrationAttributeNameConstants
    {
        public const string Installer = "Installer";

        public const string Date = "Date";

        public const string ArticleNumber = "Article Number";

        public const string BatchNumber = "Batch Number";

        public const string SerialNumber = "Serial Number";
    }
}
