// Stands in for MvvmCross.Forms.Views' MvxContentPage: a ContentPage whose BindingContext is its view model, driving the view model's View* lifecycle.
using System;
using MvvmCross.Binding.BindingContext;
using MvvmCross.ViewModels;
using Xamarin.Forms;

namespace MvvmCross.Forms.Views
{
    public interface IMvxPage
    {
        object DataContext { get; set; }

        IMvxViewModel ViewModel { get; set; }
    }

    public class MvxContentPage : ContentPage, IMvxPage
    {
        private IMvxBindingContext bindingContext;

        // Hides Forms' BindingContext as MvvmCross does; its DataContext is Forms' BindingContext.
        public new IMvxBindingContext BindingContext
        {
            get
            {
                if (bindingContext == null)
                {
                    bindingContext = new MvxBindingContext(base.BindingContext);
                    bindingContext.DataContextChanged += OnDataContextChanged;
                }
                return bindingContext;
            }
            set
            {
                if (bindingContext != null)
                    bindingContext.DataContextChanged -= OnDataContextChanged;
                bindingContext = value ?? throw new ArgumentNullException(nameof(value));
                bindingContext.DataContextChanged += OnDataContextChanged;
                base.BindingContext = bindingContext.DataContext;
            }
        }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
            ViewModel?.ViewCreated();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ViewModel?.ViewAppearing();
            ViewModel?.ViewAppeared();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            ViewModel?.ViewDisappearing();
            ViewModel?.ViewDisappeared();
        }

        // A BindingContext set the Forms way (or inherited from a parent) becomes the DataContext too.
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (bindingContext != null && !ReferenceEquals(bindingContext.DataContext, base.BindingContext))
                bindingContext.DataContext = base.BindingContext;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            if (!ReferenceEquals(base.BindingContext, bindingContext.DataContext))
                base.BindingContext = bindingContext.DataContext;
        }
    }

    public class MvxContentPage<TViewModel> : MvxContentPage where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => base.ViewModel as TViewModel;
            set => base.ViewModel = value;
        }
    }
}
