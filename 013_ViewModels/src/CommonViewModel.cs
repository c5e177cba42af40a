using BusinessLogic.Interfaces;
using MvvmCross.ViewModels;

namespace ViewModels
{
    /// <inheritdoc />
    /// <summary>
    /// Common part of view model. Gives basic functionality.
    /// </summary>
    /// <typeparam name="TNavigationParameter">Parameters which we need when the screen is displaying.</typeparam>
    public abstract class CommonViewModel<TNavigationParameter>: CommonViewModel, IMvxViewModel<TNavigationParameter>
    {
        protected CommonViewModel(ICommonServiceAgregator commonServiceAgregator) : base(commonServiceAgregator)
        {
        }

        /// <summary>
        /// Receives the navigation parameter of type TNavigationParameter. Derived screens set up
        /// their state here, before they are shown.
        /// </summary>
        public abstract void Prepare(TNavigationParameter parameter);
    }
}
