/*
 * Two image categories; CreateImageParameter carries the category as a string.
 */
namespace Models.Service
{
    public enum ImageCategory
    {
        Pre,

        Post
    }
}
