// Stands in for MvvmCross.ViewModels' MvxViewModelRequest: what the navigation service hands a presenter to show.
using System;

namespace MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, object parameter, IMvxViewModel viewModelInstance)
        {
            ViewModelType = viewModelType;
            Parameter = parameter;
            ViewModelInstance = viewModelInstance;
        }

        public Type ViewModelType { get; }

        public object Parameter { get; }

        public IMvxViewModel ViewModelInstance { get; }
    }
}
