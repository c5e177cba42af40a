namespace ViewModels.SubViewModels.ItemsViewModel
{
    /// <summary>
    /// Item order view model
    /// </summary>
    public class ItemOrderViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemOrderViewModel"/> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="type">The type.</param>
        public ItemOrderViewModel(string label, OrderType type = OrderType.Title)
        {
            this.OrderLabel = label;

            this.OrderType = type;
        }

        /// <summary>
        /// Gets or sets the order label.
        /// </summary>
        /// <value>The order label.</value>
        public string OrderLabel { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public OrderType OrderType { get; set; }
    }
}
