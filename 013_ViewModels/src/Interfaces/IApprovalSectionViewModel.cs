/*
 * Editable section contract for approvals. Its cells are built from ProductApprovalEntity records.
 * ApprovalChangedEvent carries a string. Separate calls change the main product's approval, clear
 * the approval and clear its attributes.
 */
using Models;
using System;
using System.Collections.Generic;

namespace ViewModels.Interfaces
{
    public interface IApprovalSectionViewModel : IEditableSectionViewModel
    {
        PenetrationEntity Instance { get; set; }
        event EventHandler<string> ApprovalChangedEvent;
        void BuildCells(List<ProductApprovalEntity> approvalEntities);
        void ChangeApprovalForMainProduct();
        void ClearApproval();
        void ClearApprovalAttributes();
    }
}
