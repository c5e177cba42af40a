/*
 * One item search hit with category, label, project, three hierarchy level names, installer and
 * colour, held as flat text and numbers.
 */
namespace Models.SearchResults
{
    public class ItemSearchResult : BaseSearchResult
    {
        #region Properties
        public ItemSearchResult()
        {
            
        }
        public long ProjectId { get; set; }

        public string LocalUniqueId { get; set; }

        public int CategoryId { get; set; }

        public string CategoryName { get; set; }

        public string PenetrationLabel { get; set; }

        public string ProjectName { get; set; }

        /// <summary>
        /// Exactly three hierarchy levels fit here, with one field each.
        /// </summary>
        public string Hierarchy1LevelName { get; set; }

        public string Hierarchy2LevelName { get; set; }

        public string Hierarchy3LevelName { get; set; }

        public string Installer { get; set; }

        public string Color { get; set; }

		#endregion
    }
}
