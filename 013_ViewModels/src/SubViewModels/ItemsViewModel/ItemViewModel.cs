namespace ViewModels.SubViewModels.ItemsViewModel
{
    using System;
    using System.Globalization;
    using BusinessLogic.Interfaces;
    using Models;
    using Models.Extensions;
    using Models.Service;
    using MvvmCross;
    using MvvmCross.ViewModels;

    /// <summary>
    /// Item view model
    /// </summary>
    /// <seealso cref="MvvmCross.ViewModels.MvxViewModel" />
    public class ItemViewModel : MvxViewModel
    {
        /// <summary>
        /// The color
        /// </summary>
        private string color;

        /// <summary>
        /// The type
        /// </summary>
        private ItemType type;

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemViewModel"/> class.
        /// </summary>
        /// <param name="penetartionInfo">The penetartion information.</param>
        public ItemViewModel(PenetrationInfo penetartionInfo)
        {
            var colorService = Mvx.IoCProvider.Resolve<IColorService>();
            this.PenetrationInfo = penetartionInfo;

            // The date is parsed with the invariant culture. A missing, blank or unparsable date
            // leaves CreatedDate null and does not throw.
            if (!string.IsNullOrEmpty(penetartionInfo.Date) &&
                !string.IsNullOrWhiteSpace(penetartionInfo.Date) &&
                DateTime.TryParse(penetartionInfo.Date, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out var date))
            {
                this.CreatedDate = date;
            }

            // The type is set before the color, because the color service takes it as an input.
            this.Type = penetartionInfo.GetCategoryType();
            this.Color = colorService.GetColor(this.Type, penetartionInfo.Color, false);
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title => this.PenetrationInfo.PenetrationLabel;

        /// <summary>
        /// Gets the installer.
        /// </summary>
        /// <value>The installer.</value>
        public string Installer => this.PenetrationInfo.Installer;

        /// <summary>
        /// Gets the created date.
        /// </summary>
        /// <value>The created date.</value>
        public DateTime? CreatedDate { get; }

        /// <summary>
        /// Gets the name of the product.
        /// </summary>
        /// <value>The name of the product.</value>
        public string ProductName
        {
            get
            {
                // A custom product name, if present, overrides the catalog product name; an empty
                // string counts as absent.
                if (string.IsNullOrEmpty(this.PenetrationInfo.CustomProductName))
                {
                    return this.PenetrationInfo.ProductName;
                }
                else
                {
                    return this.PenetrationInfo.CustomProductName;
                }
            }
        }

        /// <summary>
        /// Gets the category identifier.
        /// </summary>
        /// <value>The category identifier.</value>
        public long CategoryId => this.PenetrationInfo.CategoryId;

        /// <summary>
        /// Gets the penetration information.
        /// </summary>
        /// <value>The penetration information.</value>
        public PenetrationInfo PenetrationInfo { get; }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public string Color
        {
            get => this.color;

            set
            {
                if (string.Equals(this.color, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.color = value;
                this.RaisePropertyChanged(() => this.Color);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is updated.
        /// </summary>
        /// <value><c>true</c> if this instance is updated; otherwise, <c>false</c>.</value>
        public bool IsUpdated => this.PenetrationInfo.SyncStatus != SyncStatus.Synced;

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public ItemType Type
        {
            get => this.type;

            private set
            {
                if (this.type == value)
                {
                    return;
                }

                this.type = value;
                this.RaisePropertyChanged(() => this.Type);
            }
        }
    }
}
