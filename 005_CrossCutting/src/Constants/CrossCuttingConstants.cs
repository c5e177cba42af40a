/*
 * Shared string constants: a relative temp folder name and a photo file name format with one slot.
 */
namespace CrossCutting.Constants
{
    public class CrossCuttingConstants
    {
        public const string TempFolderPath = "temp";

        public const string PhotoNamePattern = "photo_{0}.jpg";
    }
}
