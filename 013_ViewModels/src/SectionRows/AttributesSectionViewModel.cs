/*
 * Adds rows for the attributes in the inherited Attributes list, skipping a fixed set of names and
 * any attribute whose condition fails. Date-typed attributes become date cells: a picked date is
 * written back to the attribute as text, and the change is announced through
 * AttributeSectionChangedEvent. All other attributes become text rows that open the inherited
 * OnInstanceAttributeCellCommand. Rows are appended to Cells; this method does not clear it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BusinessLogic.Interfaces;
using MvvmCross.Commands;
using Models;
using Models.Enums;
using Models.Extensions;
using ViewModels.Interfaces;
using ViewModels.SectionRows.Common;

namespace ViewModels.SectionRows
{
    public class AttributesSectionViewModel : EditableSectionViewModel, IAttributesSectionViewModel
    {
        private readonly IPenetrationAttributeService penetrationAttributeService;

        private List<string> restrictedAttributeNames;

        public AttributesSectionViewModel(IPenetrationAttributeService penetrationAttributeService)
        {
            this.penetrationAttributeService = penetrationAttributeService;
            // Attributes with exactly these names (case-sensitive match) never get a row here.
            restrictedAttributeNames = new List<string>() {
                "Date",
                "Installer",
                "Article Number",
                "Batch Number",
                "Serial Number",
            };
        }
        public event EventHandler AttributeSectionChangedEvent;
        public PenetrationEntity Instance { get; set; }

        public override void BuildCells()
        {
            if (Attributes == null)
                return;

            var attributes = Attributes.Where(x => !restrictedAttributeNames.Contains(x.Name));

            // Each loop pass has its own penetrationAttribute variable, so each cell's command
            // works on its own attribute.
            foreach (var penetrationAttribute in attributes)
            {
                var conditionalAttribute = penetrationAttribute.PenetrationStandardAttributesEntity?.ConditionalAttribute;

                string title = string.Empty;
                bool hasRelation = false;

                // Without a condition the row shows. PRODUCT needs a conditional ValueId equal to
                // the main product's Id. ATTRIBUTE turns the linked attribute's selected text into
                // its value entity and needs a conditional value with that Id. Any other or
                // missing Type leaves hasRelation false, which hides the row.
                if (conditionalAttribute?.Type != null)
                {
                    switch (conditionalAttribute.Type)
                    {
                        case "PRODUCT":
                            title = TextSource.GetText("ItemsSortingTypeMainProduct");
                            hasRelation = conditionalAttribute?.ConditionalAttributesValues?.FirstOrDefault(ca => ca.ValueId == Instance.Product?.Id) != null;
                            break;

                        case "ATTRIBUTE":
                            // Example: the linked attribute Material has SelectedValue Steel and a
                            // value {Id 7, Value Steel}. A conditional value with ValueId 7 shows
                            // the row, with LinkedText Material.
                            var linkedAttribute = Attributes.FirstOrDefault(pa => pa.PenetrationStandardAttributesEntityId == conditionalAttribute?.ConditionalStandardAttributeId);
                            title = linkedAttribute?.Name;

                            var selectedPenetrationAttributeValue = linkedAttribute?.PenetrationStandardAttributesEntity?.AttributeValues?
                                                                               .FirstOrDefault(attrValue => attrValue?.Value == linkedAttribute?.SelectedValue);
                            hasRelation = conditionalAttribute?.ConditionalAttributesValues?
                                                             .FirstOrDefault(cav => cav?.ValueId == selectedPenetrationAttributeValue?.Id) != null;
                            break;
                    }
                }

                if (conditionalAttribute == null || hasRelation)
                {
                    // The type is compared without regard to case, so date, DATE and Date all give
                    // a date cell.
                    if (string.Equals(penetrationAttribute.Type, InstanceAttributeType.Date.ToString(), StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Date is set before OnDateSelectedCommand, so while the cell is being
                        // built no command exists yet and nothing is written back. The text is
                        // parsed in the invariant format, and blank text gives no date.
                        Cells.Add(new DateCellViewModel
                        {
                            Title = penetrationAttribute.Name,
                            LinkedText = title,
                            Date = !string.IsNullOrWhiteSpace(penetrationAttribute.SelectedValue) ?
                                   Convert.ToDateTime(penetrationAttribute.SelectedValue, CultureInfo.InvariantCulture.DateTimeFormat) : (DateTime?)null,
                            OnDateSelectedCommand = new MvxCommand<DateTime?>((DateTime? date) => OnDateSelected(penetrationAttribute, date)),
                            IsBackOfficeOnly = penetrationAttribute.IsBackOfficeOnly
                        });
                    }
                    else
                        Cells.Add(new TextWithActionCellViewModel
                        {
                            Title = penetrationAttribute.Name,
                            Detail = penetrationAttribute.SelectedValue,
                            LinkedText = title,
                            IsVisibleActionArrow = !penetrationAttribute.IsBackOfficeOnly,
                            OnClickCommand = new MvxAsyncCommand(async () => await OnInstanceAttributeCellCommand(penetrationAttribute)
                                .ConfigureAwait(false), () => !penetrationAttribute.IsBackOfficeOnly && canNavigate)
                        });
                }
            }
        }

        /// <summary>
        /// Stores the date as invariant yyyy-MM-dd text, or null when the date is cleared, and
        /// marks the attribute Updated for sync.
        /// </summary>
        private void OnDateSelected(PenetrationAttributeEntity penetrationAttribute, DateTime? date)
        {
            var selectedValueNew = date?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture.DateTimeFormat);

            penetrationAttribute.SelectedValue = selectedValueNew;
            penetrationAttribute.SyncStatus = SyncStatus.Updated;

            AttributeSectionChangedEvent?.Invoke(this, null);
        }
    }
}
