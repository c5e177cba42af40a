/*
 * Keeps the attribute records attached to a penetration in step with the standard attribute
 * definitions for its project and category, and saves changed records. FillAttributes is the entry
 * point for loading: it makes sure a list exists, then adds missing standard attributes, then Date
 * and Installer defaults, and finally sorts by Priority. Records created while filling have
 * Updated status and no PenetrationId, so a later SavePenetrationAttributes call inserts them and
 * stamps them with the penetration's id. CopyPenetrationAttributesToPenetration builds fresh
 * copies for another penetration. All of these take new ids and apply orders from idProvider and
 * the user name from userDataService.
 */
using BusinessLogic.Interfaces;
using DataAccess.Database.Repositories;
using DataAccess.Interfaces;
using MvvmCross.Localization;
using MvvmCross.Logging;
using Models;
using Models.Service;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace BusinessLogic.Services
{
    public class PenetrationAttributeService : IPenetrationAttributeService
    {
        private readonly IPenetrationStandartAttributeRepository penetrationStandardAttributesRepository;
        private readonly IPenetrationAttributeRepository penetrationAttributeRepository;
        private readonly IIdProvider idProvider;
        private readonly IUserDataService userDataService;
        private readonly IMvxLog log;
        /// <summary>
        /// Built here rather than injected, and only read in this class. FillDateAttribute and
        /// FillInstallerAttribute use its GetText results as a second, translated name to match
        /// beside the fixed English one.
        /// </summary>
        private IMvxLanguageBinder textSource = new MvxLanguageBinder(string.Empty, string.Empty);

        public PenetrationAttributeService(IIdProvider idProvider,
            IPenetrationStandartAttributeRepository penetrationStandardAttributesRepository,
            IPenetrationAttributeRepository penetrationAttributeRepository,
            IUserDataService userDataService,
            IMvxLog log)
        {
            this.idProvider = idProvider;
            this.penetrationStandardAttributesRepository = penetrationStandardAttributesRepository;
            this.penetrationAttributeRepository = penetrationAttributeRepository;
            this.userDataService = userDataService;
            this.log = log;
        }

        /// <summary>
        /// Both arguments must be non-null. Example: A (Updated, no PenetrationId), B (Updated,
        /// PenetrationId 5) and C (another status) give: A takes penetration.Id and is added, B is
        /// updated, and C is left untouched.
        /// </summary>
        public async Task SavePenetrationAttributes(List<PenetrationAttributeEntity> attributes, PenetrationEntity penetration)
        {
            if (attributes == null)
            {
                throw new ArgumentNullException($"{nameof(attributes)} is null");
            }

            if (penetration == null)
            {
                throw new ArgumentNullException($"{nameof(penetration)} is null");
            }

            var addedAttributes = new List<PenetrationAttributeEntity>();
            var updatedAttributes = new List<PenetrationAttributeEntity>();

            // Only attributes marked Updated are persisted; attributes with any other sync status
            // are skipped, so callers must set Updated on anything they edit.
            var changedAttributes = attributes.Where(x => x.SyncStatus == SyncStatus.Updated);
            foreach (var attribute in changedAttributes)
            {
                // Each saved record gets a new apply order in enumeration order, including records
                // that are only updated.
                attribute.ApplyOrder = idProvider.GetApplyOrder();
                // Clears the navigation reference to the standard definition, so
                // PenetrationStandardAttributesEntityId is the only link left on the saved record.
                attribute.PenetrationStandardAttributesEntity = null;

                // A missing PenetrationId is what marks a record as new. An existing PenetrationId
                // is kept even if it differs from penetration.Id.
                if (!attribute.PenetrationId.HasValue)
                {
                    attribute.PenetrationId = penetration.Id;
                    addedAttributes.Add(attribute);
                }
                else
                {
                    updatedAttributes.Add(attribute);
                }
            }

            // Inserts run before updates. Both repository calls are made even when their list is
            // empty.
            await penetrationAttributeRepository.AddRangeAsync(addedAttributes).ConfigureAwait(false);
            await penetrationAttributeRepository.UpdateRangeAsync(updatedAttributes).ConfigureAwait(false);
        }

        /// <summary>
        /// A null penetrationId is passed to the repository as 0.
        /// </summary>
        public Task<bool> IsUniqueDmc(long projectId, long categoryId, long? penetrationId, string batch, string article, string serial)
        {
            return penetrationAttributeRepository.IsUniqueDmc(projectId, categoryId, penetrationId ?? 0, batch, article, serial);
        }

        /// <summary>
        /// Adds every given record as-is: unlike SavePenetrationAttributes, it does not filter by
        /// status or set PenetrationId or ApplyOrder.
        /// </summary>
        public async Task SaveNewPenetrationAttributes(List<PenetrationAttributeEntity> attributes)
        {
            await penetrationAttributeRepository.AddRangeAsync(attributes).ConfigureAwait(false);
        }

        /// <summary>
        /// The wrapper is discarded afterwards, so the caller sees only the changes made to the
        /// penetration, not the IsItemChanged flag.
        /// </summary>
        public async Task FillAttributes(PenetrationEntity penetration)
        {
            await FillAttributes(new PenetraionWithHandleChanges { Penetration = penetration }).ConfigureAwait(false);
        }

        /// <summary>
        /// The order matters. Standard attributes are added first, so a Date or Installer
        /// definition becomes an existing record that the later steps only fill when it is empty,
        /// instead of creating a second record.
        /// </summary>
        public async Task FillAttributes(PenetraionWithHandleChanges penetrationWithHandleChanges)
        {
            // Only a null list is logged and replaced. An empty list passes through silently.
            if (penetrationWithHandleChanges.Penetration.PenetrationAttributes is null)
            {
                log.Info($"{nameof(PenetrationAttributeService)} Attributes are empty, Id={penetrationWithHandleChanges.Penetration.Id}, LocalId={penetrationWithHandleChanges.Penetration.LocalUniqueId}.");
                penetrationWithHandleChanges.Penetration.PenetrationAttributes = new List<PenetrationAttributeEntity>();
            }

            await FillStandartAttributes(penetrationWithHandleChanges).ConfigureAwait(false);
            await FillDateAttribute(penetrationWithHandleChanges).ConfigureAwait(false);
            await FillInstallerAttribute(penetrationWithHandleChanges).ConfigureAwait(false);

            // OrderBy is stable, so equal priorities keep their insertion order. ToList assigns a
            // new list, so any reference to the old list stays unsorted.
            penetrationWithHandleChanges.Penetration.PenetrationAttributes = penetrationWithHandleChanges.Penetration.PenetrationAttributes
                .OrderBy(x => x.Priority)
                .ToList();
        }

        /// <summary>
        /// Returns new records with fresh ids, Updated status and the target penetration's id,
        /// local id and number. Source values are copied, but Date is then reset to today and
        /// Installer to the current user. Nothing is saved here.
        /// </summary>
        public List<PenetrationAttributeEntity> CopyPenetrationAttributesToPenetration(PenetrationEntity copyPenetration, List<PenetrationAttributeEntity> penetrationAttributes)
        {
            // One new record is made per source record, in the same order. Source Id,
            // PenetrationId and SyncStatus are never copied.
            var newAttributes = new List<PenetrationAttributeEntity>();

            foreach (var attribute in penetrationAttributes)
            {
                var newAttribute = new PenetrationAttributeEntity
                {
                    ProjectId = attribute.ProjectId,
                    ApplyOrder = idProvider.GetApplyOrder(),
                    CategoryId = attribute.CategoryId,
                    LocalUniqueId = idProvider.GetLocalUniqueId().ToString(),
                    Id = idProvider.GetId(),
                    SyncStatus = SyncStatus.Updated,
                    IsBackOfficeOnly = attribute.IsBackOfficeOnly,
                    IsEditable = attribute.IsEditable,
                    Name = attribute.Name,
                    PenetrationId = copyPenetration.Id,
                    PenetrationLocalUniqueId = copyPenetration.LocalUniqueId,
                    PenetrationNumber = copyPenetration.PenetrationNumber,
                    PenetrationStandardAttributesEntityId = attribute.PenetrationStandardAttributesEntityId,
                    Priority = attribute.Priority,
                    SelectedValue = attribute.SelectedValue,
                    Type = attribute.Type
                };

                newAttributes.Add(newAttribute);
            }

            // These match only the exact names "Date" and "Installer", not the translated names
            // that the Fill methods also accept, and they change only the first match.
            EditDateAttribute(newAttributes);
            EditInstallerAttribute(newAttributes);

            return newAttributes;
        }

        private void EditDateAttribute(List<PenetrationAttributeEntity> attributeList)
        {
            var dateAttribute = attributeList.FirstOrDefault(a => a.Name == "Date");
            if (dateAttribute != null)
            {
                // Local current date as four-digit year, two-digit month and two-digit day,
                // formatted with the invariant culture.
                dateAttribute.SelectedValue = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture.DateTimeFormat);
            }
        }

        private void EditInstallerAttribute(List<PenetrationAttributeEntity> attributeList)
        {
            var installerAttribute = attributeList.FirstOrDefault(a => a.Name == "Installer");
            if (installerAttribute != null)
            {
                installerAttribute.SelectedValue = userDataService.UserName;
            }
        }

        /// <summary>
        /// Finds the first record named "Installer" or its translated name. If there is none, it
        /// creates one from a matching standard definition, and if there is no definition it does
        /// nothing. The record is created before it is filled, so a new record also receives the
        /// user name below.
        /// </summary>
        private async Task FillInstallerAttribute(PenetraionWithHandleChanges penetrationWithHandleChanges)
        {
            var translatedAttributeName = textSource.GetText("Installer");
            var installerAttribute = penetrationWithHandleChanges.Penetration.PenetrationAttributes.FirstOrDefault(a => a.Name == "Installer" || a.Name == translatedAttributeName);
            if (installerAttribute is null)
            {
                var installerStandardAttribute = await penetrationStandardAttributesRepository.GetAsync(x => x.ProjectId == penetrationWithHandleChanges.Penetration.ProjectId &&
                                                                                                             x.CategoryId == penetrationWithHandleChanges.Penetration.CategoryId &&
                                                                                                             (x.Name == "Installer" || x.Name == translatedAttributeName)).ConfigureAwait(false);
                if (installerStandardAttribute is null)
                {
                    return;
                }

                installerAttribute = CreatePenetrationAttribute(penetrationWithHandleChanges.Penetration, installerStandardAttribute);
                // Creating a record counts as a change even before any value is set.
                penetrationWithHandleChanges.IsItemChanged = true;
                penetrationWithHandleChanges.Penetration.PenetrationAttributes.Add(installerAttribute);
            }

            // Existing values are kept; only a null or empty value is replaced. The attribute is
            // then marked Updated so SavePenetrationAttributes picks it up.
            if (string.IsNullOrEmpty(installerAttribute.SelectedValue))
            {
                installerAttribute.SelectedValue = userDataService.UserName;
                installerAttribute.SyncStatus = SyncStatus.Updated;
                penetrationWithHandleChanges.IsItemChanged = true;
            }
        }

        /// <summary>
        /// Same pattern as FillInstallerAttribute, except the translated name comes from the key
        /// "ItemsSortingTypeDate", not "Date".
        /// </summary>
        private async Task FillDateAttribute(PenetraionWithHandleChanges penetrationWithHandleChanges)
        {
            var translatedAttributeName = textSource.GetText("ItemsSortingTypeDate");
            var dateAttribute = penetrationWithHandleChanges.Penetration.PenetrationAttributes.FirstOrDefault(a => a.Name == "Date" || a.Name == translatedAttributeName);
            if (dateAttribute is null)
            {
                var dateStandardAttribute = await penetrationStandardAttributesRepository.GetAsync(x => x.ProjectId == penetrationWithHandleChanges.Penetration.ProjectId &&
                                                                                                      x.CategoryId == penetrationWithHandleChanges.Penetration.CategoryId &&
                                                                                                      (x.Name == "Date" || x.Name == translatedAttributeName)).ConfigureAwait(false);

                if (dateStandardAttribute is null)
                {
                    return;
                }

                dateAttribute = CreatePenetrationAttribute(penetrationWithHandleChanges.Penetration, dateStandardAttribute);
                penetrationWithHandleChanges.IsItemChanged = true;
                penetrationWithHandleChanges.Penetration.PenetrationAttributes.Add(dateAttribute);
            }

            // An existing date is never refreshed; only a null or empty value gets today's date.
            if (string.IsNullOrEmpty(dateAttribute.SelectedValue))
            {
                dateAttribute.SelectedValue = DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture.DateTimeFormat);
                dateAttribute.SyncStatus = SyncStatus.Updated;
                penetrationWithHandleChanges.IsItemChanged = true;
            }
        }

        /// <summary>
        /// For each definition of the penetration's project and category, adds a record when none
        /// has exactly the same Name. It matches by name only, not by definition id, leaves
        /// existing records unchanged and, unlike the Date and Installer steps, does not set
        /// IsItemChanged.
        /// </summary>
        private async Task FillStandartAttributes(PenetraionWithHandleChanges penetrationWithHandleChanges)
        {
            var standardAttributes = await penetrationStandardAttributesRepository.GetAllWithAttributeValuesAsync(x => x.ProjectId == penetrationWithHandleChanges.Penetration.ProjectId &&
                                                                                                                        x.CategoryId == penetrationWithHandleChanges.Penetration.CategoryId).ConfigureAwait(false);

            foreach (var standartAttribute in standardAttributes)
            {
                // Records added earlier in this loop are searched too, so definitions that share a
                // name produce only one record.
                var attribute = penetrationWithHandleChanges.Penetration.PenetrationAttributes.FirstOrDefault(x => x.Name == standartAttribute.Name);
                if (attribute is null)
                {
                    attribute = CreatePenetrationAttribute(penetrationWithHandleChanges.Penetration, standartAttribute);
                    penetrationWithHandleChanges.Penetration.PenetrationAttributes.Add(attribute);
                }
            }
        }

        /// <summary>
        /// New attributes get fresh ids and Updated status but no PenetrationId, so
        /// SavePenetrationAttributes treats them as inserts.
        /// </summary>
        private PenetrationAttributeEntity CreatePenetrationAttribute(PenetrationEntity penetration, PenetrationStandardAttributesEntity standartAttribute)
        {
            // Id.Value throws InvalidOperationException when the definition has no Id.
            // SelectedValue and ApplyOrder are left unset here; ApplyOrder is assigned when
            // SavePenetrationAttributes runs.
            var attribute = new PenetrationAttributeEntity
            {
                ProjectId = penetration.ProjectId,
                CategoryId = penetration.CategoryId,
                LocalUniqueId = idProvider.GetLocalUniqueId().ToString(),
                Id = idProvider.GetId(),
                SyncStatus = SyncStatus.Updated,
                Penetration = null,
                PenetrationLocalUniqueId = penetration.LocalUniqueId,
                PenetrationNumber = penetration.PenetrationNumber,
                PenetrationStandardAttributesEntityId = standartAttribute.Id.Value,
                Type = standartAttribute.Type,
                Name = standartAttribute.Name,
                Priority = standartAttribute.Priority,
                PenetrationStandardAttributesEntity = standartAttribute,
                IsBackOfficeOnly = standartAttribute.IsBackOfficeOnly
            };
            return attribute;
        }
    }
}
