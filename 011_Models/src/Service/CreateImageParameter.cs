/*
 * Arguments for creating an item image: penetration id, file path, category, MIME type, location
 * and a numeric apply order.
 */
namespace Models.Service
{
    public class CreateImageParameter
    {
        public string PenetrationId { get; set; }

        public string ImagePath { get; set; }

        public string ImageCategory { get; set; }

        public string ImageMimeType { get; set; }

        public string ImageLocation { get; set; }

        public long ImageApplyOrder { get; set; }
    }
}
