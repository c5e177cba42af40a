/*
 * Builds the read-only general section of an item from localized captions. It always adds an
 * installer row and a creation-date row, and adds a location row only when the item has a
 * location. Values are read from the attribute list and the hierarchy levels, then formatted;
 * nothing here edits them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Models;
using Models.Extensions;
using ViewModels.Interfaces;

namespace ViewModels.SectionRows
{
    public class GeneralSectionViewModel : SectionViewModel, IGeneralSectionViewModel
    {
        public List<PenetrationAttributeEntity> Attributes { get; set; }

        public PenetrationEntity Instance { get; set; }

        /// <summary>
        /// Cells are appended to the existing list, so calling this a second time without
        /// ClearCells adds the rows again.
        /// </summary>
        public override void BuildCells()
        {
            var installerTitle = TextSource.GetText("Installer");
            var creationDateTitle = TextSource.GetText("DateOfCreationText");
            var locationTitle = TextSource.GetText("Location");
            var locationName = GetLocationName();

            Cells.Add(new TextCellViewModel
            {
                Title = installerTitle,
                Detail = GetInstaller()
            });
            Cells.Add(new TextCellViewModel
            {
                Title = creationDateTitle,
                Detail = GetCreatedDate()
            });

            // If no hierarchy level is set, the location name is empty and the location row is
            // left out.
            if (!string.IsNullOrEmpty(locationName))
            {
                Cells.Add(new TextCellViewModel
                {
                    Title = locationTitle,
                    Detail = locationName
                });
            }
        }

        /// <summary>
        /// Reads the Date attribute, or uses the current time if the attribute is missing, and
        /// parses it with the invariant culture. A parsed value is returned as year/month/day
        /// followed by a trailing space. If parsing fails, the raw Date value is returned without
        /// formatting.
        /// </summary>
        private string GetCreatedDate()
        {
            var dateText = Attributes.GetAttribute("Date", TextSource.GetText("ItemsSortingTypeDate"))?.SelectedValue;

            if (dateText == null)
            {
                dateText = DateTime.Now.ToString(CultureInfo.InvariantCulture.DateTimeFormat);
            }

            if (!DateTime.TryParse(dateText, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out var dateValue))
            {
                return Attributes.GetAttribute("Date")?.SelectedValue;
            }

            return dateValue.ToString(@"yyyy\/MM\/dd ", CultureInfo.InvariantCulture.DateTimeFormat);
        }

        /// <summary>
        /// A missing installer attribute gives an empty string, so the installer row is still
        /// shown.
        /// </summary>
        private string GetInstaller() =>
            Attributes.GetAttribute("Installer", TextSource.GetText("Installer"))?.SelectedValue ?? string.Empty;

        /// <summary>
        /// Picks the deepest hierarchy level that is set, checking level three first, then level
        /// two, then level one.
        /// </summary>
        private string GetLocationName()
        {
            var locationName = string.Empty;
            if (Instance.HierarchyLevelThree != null)
            {
                locationName = Instance.HierarchyLevelThree.Name;
            }
            else if (Instance.HierarchyLevelTwo != null)
            {
                locationName = Instance.HierarchyLevelTwo.Name;
            }
            else if (Instance.HierarchyLevelOne != null)
            {
                locationName = Instance.HierarchyLevelOne.Name;
            }

            return locationName;
        }
    }
}
