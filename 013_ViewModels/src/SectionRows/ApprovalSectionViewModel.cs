/*
 * Builds and keeps up to date the approval row for a penetration, so the user can pick one of the
 * approvals given for its product. BuildCells(list) stores the approvals and then calls
 * BuildCells(), which puts a new row in place of the old one. A pick reaches OnApprovalChoosen,
 * which sets Instance.ApprovalId, updates the row and raises ApprovalChangedEvent. Every method
 * reads the stored list, so BuildCells(list) or ClearApprovalAttributes must assign it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using Models;
using Models.Enums;
using Models.Extensions;
using Models.Messages;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;

namespace ViewModels.SectionRows
{
    public class ApprovalSectionViewModel : EditableSectionViewModel, IApprovalSectionViewModel
    {
        private readonly ILocalizationHelper localizationHelper;
        private TextWithActionCellViewModel approvalCellViewModel;

        List<ProductApprovalEntity> approvalsEntities;

        public ApprovalSectionViewModel(ILocalizationHelper localizationHelper)
        {
            this.localizationHelper = localizationHelper;
        }
        public event EventHandler<string> ApprovalChangedEvent;
        public PenetrationEntity Instance { get; set; }

        public override void BuildCells()
        {
            // Accessories get no approval row. This return comes before the removal below, so a
            // row built earlier stays in Cells.
            if (Instance.GetCategoryType() == ItemType.Accessory)
                return;

            string approvalTitle = TextSource.GetText("Approval");

            // The old row is removed first so that a rebuild leaves only one approval row; the new
            // row goes at the end of Cells.
            if (approvalCellViewModel != null)
                Cells.Remove(approvalCellViewModel);

            approvalCellViewModel = new TextWithActionCellViewModel
            {
                Title = approvalTitle,
                Detail = GetApprovalName(),
                IsVisibleActionArrow = approvalsEntities.Any(),
                OnClickCommand = new MvxAsyncCommand(async () => await ChooseValueFromSourceCommandExecute(
                    TextSource.GetText(approvalTitle),
                    approvalsEntities.Select(a => a.Name),
                    string.IsNullOrEmpty(approvalCellViewModel.Detail) ? null : approvalCellViewModel.Detail,
                    OnApprovalChoosen,
                    default(InstanceAttributeType),
                    false,
                    true,
                    null)
                    .ConfigureAwait(false), () => canNavigate && Instance.Product != null && approvalsEntities.Any())
            };

            Cells.Add(approvalCellViewModel);
        }

        public void BuildCells(List<ProductApprovalEntity> approvalEntities)
        {
            approvalsEntities = approvalEntities;
            BuildCells();
        }

        /// <summary>
        /// Updates the existing row in place, so BuildCells must already have created it.
        /// </summary>
        public void ChangeApprovalForMainProduct()
        {
            approvalCellViewModel.Detail = GetApprovalName();
            approvalCellViewModel.IsVisibleActionArrow = approvalsEntities.Any();
        }

        public void ClearApproval()
        {
            if (approvalCellViewModel != null)
                approvalCellViewModel.Detail = string.Empty;

            Instance.ApprovalId = null;
        }

        /// <summary>
        /// Only empties the choices; the row shows the change after the next BuildCells or
        /// ChangeApprovalForMainProduct.
        /// </summary>
        public void ClearApprovalAttributes()
        {
            approvalsEntities = new List<ProductApprovalEntity>();
        }

        private void OnApprovalChoosen(ValueChosenMessage valueChosenMessage)
        {
            Unsubscribe();

            // Matches by name, so with duplicate names the first approval wins. An unknown name
            // clears the approval and a repeated id changes nothing, but the event below still
            // fires in every case.
            ProductApprovalEntity approval = approvalsEntities
                .FirstOrDefault(sp => sp.Name == valueChosenMessage.Value);

            if (approval == null)
            {
                ClearApproval();
            }
            else if (approval.ApprovalId != Instance.ApprovalId)
            {
                Instance.ApprovalId = approval.ApprovalId;
                approvalCellViewModel.Detail = valueChosenMessage.Value;
            }
            
            ApprovalChangedEvent?.Invoke(this, valueChosenMessage.Value);
        }

        private string GetApprovalName()
        {
            // With no approvals but a product or ProductName, the row shows the localized
            // NoApprovals text; otherwise it shows the name whose id equals Instance.ApprovalId,
            // or empty.
            if (approvalsEntities.Any() == false && (Instance?.Product != null || !string.IsNullOrEmpty(Instance?.ProductName)))
                return TextSource.GetText("NoApprovals");

            return approvalsEntities.FirstOrDefault(ap => ap.ApprovalId == Instance.ApprovalId)?.Name ?? string.Empty;
        }
    }
}
