/*
 * Upper-case string codes for the two conditional attribute kinds, product and attribute.
 */
namespace Models.Constants
{
    public class ConditionalAttributeType
    {
        public const string Product = "PRODUCT";

        public const string Attribute = "ATTRIBUTE";
    }
}
