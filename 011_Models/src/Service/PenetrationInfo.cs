/*
 * Summary of one penetration item: ids, label, installer, date, product names, sync state and
 * color. GetCategoryType maps its CategoryId to an ItemType.
 */
namespace Models.Service
{
	public class PenetrationInfo
	{
        public string LocalUniqueId { get; set; }

        public long CategoryId { get; set; }

        public long Id { get; set; }

        public long ProjectId { get; set; }

        public string PenetrationLabel { get; set; }

        public string Installer { get; set; }

        public string Date { get; set; }

        public string ProductName { get; set; }

        public string CustomProductName { get; set; }

        public SyncStatus SyncStatus { get; set; }

        public string Color { get; set; }
    }
}
