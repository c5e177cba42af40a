// Stands in for MvvmCross.ViewModels' MvxNotifyPropertyChanged: INotifyPropertyChanged raised through the main-thread dispatcher.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using MvvmCross.Base;

namespace MvvmCross.ViewModels
{
    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Always dispatched to the main thread; MvvmCross does so only while
        /// ShouldAlwaysRaiseInpcOnUserInterfaceThread is set, its default, and otherwise raises on
        /// the calling thread.
        /// </summary>
        public Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => InvokeOnMainThreadAsync(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty)));

        public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
            => RaisePropertyChanged(PropertyName(property));

        public Task RaiseAllPropertiesChanged() => RaisePropertyChanged(string.Empty);

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        private static string PropertyName<T>(Expression<Func<T>> property)
        {
            var body = property?.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            return (body as MemberExpression)?.Member.Name
                ?? throw new ArgumentException("The expression must name a property, as in () => Property", nameof(property));
        }
    }
}
