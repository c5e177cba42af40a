/*
 * Base for editable sections in which the user changes penetration attribute values by opening an
 * enter-value or a choose-value page and getting the result back as a messenger message. Opening a
 * page stores the attribute being edited in selectedAttribute, swaps the one shared subscription
 * for the new callback, and then navigates. When the message arrives, the callback unsubscribes,
 * writes the value, marks the attribute Updated, clears dependent conditional attributes and
 * raises SectionChangedEvent. canNavigate is false while a page is being opened, and
 * IsViewModelBusyEvent is raised with true and then false around the setup.
 */
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Plugin.Messenger;
using Models;
using Models.Enums;
using Models.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ViewModels.Interfaces;
using ViewModels.NavigationParameters;

namespace ViewModels.SectionRows.Common
{
    public abstract class EditableSectionViewModel : SectionViewModel, IEditableSectionViewModel
    {
        public event EventHandler<bool> IsViewModelBusyEvent;
        public event EventHandler SectionChangedEvent;

        public EditableSectionViewModel()
        {
            canNavigate = true;
            // The messenger and the logger come from the MvvmCross container, so both must be
            // registered before any section is built.
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            logger = Mvx.IoCProvider.Resolve<IMvxLog>();
        }

        public INavigator Navigator { get; set; }
        public List<PenetrationAttributeEntity> Attributes { get; set; }

        /// <summary>
        /// Static, so a single subscription is shared by every section: opening a page from one
        /// section replaces the subscription left by any other.
        /// </summary>
        private static MvxSubscriptionToken chooseValueToken;
        private readonly IMvxMessenger messenger;
        private readonly IMvxLog logger;
        protected bool canNavigate;
        protected PenetrationAttributeEntity selectedAttribute;

        /// <summary>
        /// Opens the enter-value page for a single value; onValueChosen is subscribed for
        /// ValueAddedMessage, and canNavigate stays false until navigation has finished and the
        /// delay below has passed.
        /// </summary>
        public async Task EnterValueCommandExecute(string title, string selectedValue, Action<ValueAddedMessage> onValueChosen, InstanceAttributeType attributeType = InstanceAttributeType.Undefined)
        {
            canNavigate = false;
            IsViewModelBusyEvent?.Invoke(this, true);

            var navParameters = new AddValueNavigationParameters
            {
                Title = title,
                SelectedValue = selectedValue,
                AttributeType = attributeType,
                ExistingItems = Enumerable.Empty<string>().ToList()
            };

            // The previous subscription is dropped first, so only this callback reacts to the next
            // message.
            Unsubscribe();
            // The token must stay referenced: MvvmCross messenger subscriptions are weak by
            // default and lapse once their token is collected.
            chooseValueToken = messenger.Subscribe(onValueChosen);

            IsViewModelBusyEvent?.Invoke(this, false);
            // Navigation runs on a thread-pool task, and this method waits for it to complete.
            await Task.Run(async () => await Navigator.NavigateTo<EnterValuePageViewModel, AddValueNavigationParameters>(navParameters).ConfigureAwait(false));
            await Task.Delay(100); // Delay additional because a click on cell close a popup and 
            canNavigate = true;         // if a user clicks on a cell in this moment view stack need additional delay
        }

        public Task OnInstanceAttributeCellCommand(PenetrationAttributeEntity penetrationAttribute, InstanceAttributeType type)
        {
            selectedAttribute = penetrationAttribute;
            // Overload for callers that already know the type: it always opens the enter-value
            // page, whatever the type.
            return EnterValueCommandExecute(penetrationAttribute.Name, penetrationAttribute.SelectedValue, OnAttrbuteValueChoosen, type);
        }

        public async Task OnInstanceAttributeCellCommand(PenetrationAttributeEntity penetrationAttribute)
        {
            // Parsing ignores case; a Type that is not a member of the enum throws before
            // selectedAttribute is changed.
            var attributeType = (InstanceAttributeType)Enum.Parse(typeof(InstanceAttributeType), penetrationAttribute.Type, true);
            selectedAttribute = penetrationAttribute;

            // Types not listed here match no case, so no page opens.
            switch (attributeType)
            {
                // Text-like types are typed in directly on the enter-value page.
                case InstanceAttributeType.FreeText:
                case InstanceAttributeType.Date:
                case InstanceAttributeType.NumericText:
                case InstanceAttributeType.TextBox:
                    {
                        await EnterValueCommandExecute(penetrationAttribute.Name, penetrationAttribute.SelectedValue, OnAttrbuteValueChoosen, attributeType).ConfigureAwait(false);
                        break;
                    }
                // Lov (list of values) lists allow picking an empty value but not adding new ones.
                case InstanceAttributeType.Lov:
                    {
                        // Passes Undefined as the attribute type and does not allow adding values.
                        await ChooseValueFromSourceCommandExecute(penetrationAttribute.Name, GetAttributeValues(penetrationAttribute), penetrationAttribute.SelectedValue, OnAttrbuteValueChoosen, InstanceAttributeType.Undefined, false, true).ConfigureAwait(false);
                        break;
                    }
                case InstanceAttributeType.Love:
                    {
                        // Love keeps its own type and allows both adding a new value and choosing
                        // an empty one.
                        await ChooseValueFromSourceCommandExecute(penetrationAttribute.Name, GetAttributeValues(penetrationAttribute), penetrationAttribute.SelectedValue, OnAttrbuteValueChoosen, InstanceAttributeType.Love, true, true).ConfigureAwait(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// The token is removed under both message types because it may come from either Subscribe
        /// call; the field itself stays set, so a later call removes the same token again.
        /// </summary>
        public virtual void Unsubscribe()
        {
            if (chooseValueToken != null)
            {
                messenger.Unsubscribe<ValueChosenMessage>(chooseValueToken);
                messenger.Unsubscribe<ValueAddedMessage>(chooseValueToken);
            }
        }

        /// <summary>
        /// Lists the standard values of the attribute and appends the current selection when it is
        /// not among them, so a value entered earlier still appears: values [Steel, Wood] with
        /// SelectedValue Glass give [Steel, Wood, Glass].
        /// </summary>
        private List<string> GetAttributeValues(PenetrationAttributeEntity penetrationAttribute)
        {
            if (penetrationAttribute == null)
            {
                return new List<string>();
            }

            try
            {
                var resultList = penetrationAttribute.PenetrationStandardAttributesEntity.AttributeValues
                    .Select(x => x.Value)
                    .ToList();

                if (!string.IsNullOrEmpty(penetrationAttribute.SelectedValue) && !resultList.Contains(penetrationAttribute.SelectedValue))
                {
                    resultList.Add(penetrationAttribute.SelectedValue);
                }
                return resultList;
            }
            catch (Exception e)
            {
                logger.ErrorException("EditableSectionViewModel Failed to get attribute values", e);
                return new List<string>();
            }
        }

        /// <summary>
        /// Same flow as EnterValueCommandExecute, but it opens the choose-value page with the given
        /// source, and onValueChosen is subscribed for ValueChosenMessage.
        /// </summary>
        protected async Task ChooseValueFromSourceCommandExecute(string title, IEnumerable<string> source, string selectedValue, Action<ValueChosenMessage> onValueChosen, InstanceAttributeType attributeType = InstanceAttributeType.Undefined, bool canAddValue = false, bool selectEmptyValueEnabled = false, IEnumerable<string> choosenValues = null)
        {
            canNavigate = false;
            IsViewModelBusyEvent?.Invoke(this, true);

            var navParameters = new ChooseValueNavigationParameters
            {
                Title = title,
                Source = source,
                SelectedValue = selectedValue,
                CanAddValue = canAddValue,
                SelectEmptyValueEnabled = selectEmptyValueEnabled,
                AttributeType = attributeType,
                ChoosenValues = choosenValues
            };

            Unsubscribe();
            chooseValueToken = messenger.Subscribe(onValueChosen);
            IsViewModelBusyEvent?.Invoke(this, false);
            await Task.Run(async () => await Navigator.NavigateTo<ChooseValuePageViewModel, ChooseValueNavigationParameters>(navParameters).ConfigureAwait(false));
            await Task.Delay(100); // Delay additional because a click on cell close a popup and 
            canNavigate = true;         // if a user clicks on a cell in this moment view stack need additional delay
        }

        /// <summary>
        /// Both overloads unsubscribe first, so the subscription acts as one-shot; there is one
        /// overload for each of the two message types.
        /// </summary>
        protected void OnAttrbuteValueChoosen(ValueChosenMessage valueChosenMessage)
        {
            Unsubscribe();
            ChangeSelectedAttributeValue(valueChosenMessage.Value);
        }

        protected void OnAttrbuteValueChoosen(ValueAddedMessage valueAddedMessage)
        {
            Unsubscribe();
            ChangeSelectedAttributeValue(valueAddedMessage.Value);
        }

        /// <summary>
        /// Relies on selectedAttribute having been set when the page was opened;
        /// SectionChangedEvent is raised with null event args.
        /// </summary>
        private void ChangeSelectedAttributeValue(string value)
        {
            selectedAttribute.SelectedValue = value;
            selectedAttribute.SyncStatus = SyncStatus.Updated;
            ResetValuesOfLinkedConditionalAttributes(selectedAttribute);
            SectionChangedEvent?.Invoke(this, null);
        }

        /// <summary>
        /// Clears every attribute whose condition has type PRODUCT and lists no value whose ValueId
        /// equals the given product's Id; a null product clears all of them. Each cleared attribute
        /// then cascades to its own dependents.
        /// </summary>
        protected void ResetValuesOfLinkedConditionalProductTypesAttributes(ProductsEntity productEntity)
        {
            var linkedConditionalAttributes = Attributes?.Where(pa => pa.PenetrationStandardAttributesEntity?.ConditionalAttribute?.Type == "PRODUCT");
            foreach (var linkedConditionalAttribute in linkedConditionalAttributes ?? Enumerable.Empty<PenetrationAttributeEntity>())
            {
                var ca = linkedConditionalAttribute.PenetrationStandardAttributesEntity?.ConditionalAttribute
                    ?.ConditionalAttributesValues?.FirstOrDefault(cav => cav.ValueId == productEntity?.Id);

                if (ca is null || productEntity is null)
                {
                    ClearAttributeValue(linkedConditionalAttribute);
                    ResetValuesOfLinkedConditionalAttributes(linkedConditionalAttribute);
                }
            }
        }

        /// <summary>
        /// Finds the attributes whose condition points at this attribute's standard-attribute id,
        /// and clears each one whose condition lists no value matching the current selection, then
        /// recurses. If B depends on A and C depends on B, changing A to a value that B does not
        /// allow clears B, and C is then checked against B's now empty value.
        /// </summary>
        private void ResetValuesOfLinkedConditionalAttributes(PenetrationAttributeEntity penetrationAttributeEntity)
        {
            var linkedConditionalAttributes = Attributes?.Where(pa => pa.PenetrationStandardAttributesEntity?.ConditionalAttribute?.ConditionalStandardAttributeId == penetrationAttributeEntity?.PenetrationStandardAttributesEntityId);
            foreach (var linkedConditionalAttribute in linkedConditionalAttributes ?? Enumerable.Empty<PenetrationAttributeEntity>())
            {
                // When no standard value matches SelectedValue this is null, and the ids below are
                // compared against a null id.
                var selectedPenetrationAttributeValue = penetrationAttributeEntity?.PenetrationStandardAttributesEntity?.AttributeValues?.FirstOrDefault(attrValue => attrValue?.Value == penetrationAttributeEntity?.SelectedValue);

                var ca =
                    linkedConditionalAttribute.PenetrationStandardAttributesEntity?.ConditionalAttribute
                        ?.ConditionalAttributesValues?.FirstOrDefault(cav => cav.ValueId == selectedPenetrationAttributeValue?.Id);

                if (ca is null)
                {
                    ClearAttributeValue(linkedConditionalAttribute);
                    ResetValuesOfLinkedConditionalAttributes(linkedConditionalAttribute);
                }
            }
        }

        /// <summary>
        /// Sets an empty string rather than null and marks the attribute Updated, in the same way
        /// ChangeSelectedAttributeValue does for an edited value.
        /// </summary>
        private void ClearAttributeValue(PenetrationAttributeEntity linkedConditionalAttribute)
        {
            linkedConditionalAttribute.SelectedValue = string.Empty;
            linkedConditionalAttribute.SyncStatus = SyncStatus.Updated;
        }
    }
}
