namespace ViewModels.SubViewModels.ItemsViewModel
{
    using Models;
    using MvvmCross;
    using Interfaces;

    /// <summary>
    /// Class ItemCategoryViewModel.
    /// </summary>
    public class ItemCategoryViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemCategoryViewModel"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        public ItemCategoryViewModel(SubProjectEntity category)
        {
            // The helper is resolved from the container on every construction, so it must be
            // registered before any category row is built.
            var localizationHelper = Mvx.IoCProvider.Resolve<ILocalizationHelper>();
            // The name shown is the localized form; the raw entity name is not kept.
            this.CategoryName = localizationHelper.GetLocalizedCategoryName(category.CategoryName);
            this.CategoryId = category.CategoryId;
        }

        /// <summary>
        /// Gets or sets the name of the category.
        /// </summary>
        /// <value>The name of the category.</value>
        public string CategoryName { get; set; }

        /// <summary>
        /// Gets or sets the category unique identifier.
        /// </summary>
        /// <value>The category unique identifier.</value>
        public long CategoryId { get; set; }
    }
}
