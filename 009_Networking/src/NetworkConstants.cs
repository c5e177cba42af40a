namespace Networking
{
    public static class NetworkConstants
    {
        /// <summary>
        /// How many uploads of one kind run at once; the image uploads and file downloads use 4
        /// as well.
        /// </summary>
        public const int ConcurrentmaxDegreeOfParallelism = 4;
    }
}
