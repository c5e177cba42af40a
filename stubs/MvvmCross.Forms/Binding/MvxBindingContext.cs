// Stands in for MvvmCross.Binding.BindingContext: a view's binding context, holding its data context (the view model).
using System;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }

        event EventHandler DataContextChanged;
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private object dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            this.dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        /// <summary>
        /// Only the data context is held here; no bindings are registered or updated when it
        /// changes, unlike MvvmCross.
        /// </summary>
        public object DataContext
        {
            get => dataContext;
            set
            {
                if (ReferenceEquals(dataContext, value))
                    return;
                dataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
