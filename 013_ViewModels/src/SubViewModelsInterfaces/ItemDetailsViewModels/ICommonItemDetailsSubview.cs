/*
 * Shared events for item details subviews: a busy flag and a plain item-changed notification.
 */
using System;

namespace ViewModels.SubViewModelsInterfaces.ItemDetailsViewModels
{
    public interface ICommonItemDetailsSubview
    {
        event EventHandler<bool> IsViewModelBusyEvent;
        event EventHandler ItemChangedEvent;
    }
}
