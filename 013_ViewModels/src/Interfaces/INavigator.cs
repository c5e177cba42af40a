/*
 * Abstracts MvvmCross view-model navigation: one overload navigates without data, the other passes
 * a TParameter the target IMvxViewModel<TParameter> accepts; both return Task<bool>.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;

namespace ViewModels.Interfaces
{
    public interface INavigator
    {
        Task<bool> NavigateTo<TViewModel>() where TViewModel : IMvxViewModel;
        Task<bool> NavigateTo<TViewModel, TParameter>(TParameter param) where TViewModel : IMvxViewModel<TParameter>;
    }
}
