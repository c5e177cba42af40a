/*
 * Builds the category row for a penetration from the sub-project list given to BuildCells(list).
 * That call must come before the plain BuildCells, because both read the list. Choices are shown
 * as localized category names. OnCategoryChoosen maps the chosen name back to an id, then updates
 * Instance.CategoryId and the row and raises CategoryChangedEvent, but only when the category
 * really changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Logging;
using Models;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;
using Enums = Models.Enums;

namespace ViewModels.SectionRows
{
    public class CategorySectionViewModel : EditableSectionViewModel, ICategorySectionViewModel
    {
        private readonly ILocalizationHelper localizationHelper;
        private TextWithActionCellViewModel categoryCellViewModel;

        private List<SubProjectEntity> subProjectEntities;

        public CategorySectionViewModel(ILocalizationHelper localizationHelper)
        {
            this.localizationHelper = localizationHelper;
        }
        public event EventHandler<long> CategoryChangedEvent;
        public PenetrationEntity Instance { get; set; }

        public override void BuildCells()
        {
            var categoryTitle = TextSource.GetText("Category");

            // The old row is replaced so that a rebuild does not add a second one.
            if (categoryCellViewModel != null)
                Cells.Remove(categoryCellViewModel);

            categoryCellViewModel = new TextWithActionCellViewModel
            {
                Title = categoryTitle,
                Detail = localizationHelper.GetLocalizedCategoryName(GetCategoryName()),
                IsVisibleActionArrow = Instance.Id == null || Instance.Id == 0,
                OnClickCommand = new MvxAsyncCommand(async () =>
                {
                    await ChooseValueFromSourceCommandExecute(TextSource.GetText(categoryTitle),
                        subProjectEntities.Select(sp => localizationHelper.GetLocalizedCategoryName(sp.CategoryName)),
                        string.IsNullOrEmpty(categoryCellViewModel.Detail) ? null : categoryCellViewModel.Detail,
                        OnCategoryChoosen)
                        .ConfigureAwait(false);
                }, () => canNavigate && (Instance.Id == null || Instance.Id == 0))
            };

            Cells.Add(categoryCellViewModel);
        }

        public void BuildCells(List<SubProjectEntity> subProjectEntities)
        {
            this.subProjectEntities = subProjectEntities;
            BuildCells();
        }

        private void OnCategoryChoosen(Models.Messages.ValueChosenMessage valueChosenMessage)
        {
            Unsubscribe();

            // Names are compared after localization, so two categories with the same localized
            // name resolve to the first one. If nothing matches, nothing changes and no event is
            // raised.
            var categoryId = subProjectEntities.FirstOrDefault(sp => localizationHelper.GetLocalizedCategoryName(sp.CategoryName) == valueChosenMessage.Value)?.CategoryId;

            if (categoryId.HasValue && categoryId != Instance.CategoryId)
            {
                Instance.CategoryId = categoryId.Value;
                categoryCellViewModel.Detail = valueChosenMessage.Value;

                CategoryChangedEvent?.Invoke(this, categoryId.Value);
            }
        }

        /// <summary>
        /// Returns null when no sub-project has the instance's CategoryId.
        /// </summary>
        private string GetCategoryName() => subProjectEntities
            .FirstOrDefault(cat => cat.CategoryId == Instance.CategoryId)?.CategoryName;
    }
}
