/*
 * Section contract that extends ISectionViewModel directly, so unlike the editable sections it
 * declares no navigator, busy event or Unsubscribe, only Instance and Attributes.
 */
using BusinessLogic.Interfaces;
using Models;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using System.Collections.Generic;
using ViewModels.SubViewModels;

namespace ViewModels.Interfaces
{
    public interface IGeneralSectionViewModel : ISectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        List<PenetrationAttributeEntity> Attributes { get; set; }
    }
}
