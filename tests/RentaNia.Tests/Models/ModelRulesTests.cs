/*
 * Checks model rules with no app or server. It covers category numbers to item types, attribute
 * lookup by name, local-data flags, JSON reading of transaction statuses and booleans, equality of
 * floor plans and markers, and tutorial screen resource keys.
 */
using System.Collections.Generic;
using Models;
using Models.Enums;
using Models.Extensions;
using Models.Helpers;
using Models.Service;
using Models.Transactions;
using Newtonsoft.Json;
using Xunit;

namespace RentaNia.Tests.Models
{
    public class ModelRulesTests
    {
        [Fact]
        public void CategoriesMapToItemTypes()
        {
            // Categories 1, 2 and 3 map to Penetration, Joint and Anchor; 0 maps to CustomType.
            Assert.Equal(ItemType.Penetration, PenetrationExtensions.CategoryToType(1));
            Assert.Equal(ItemType.Joint, PenetrationExtensions.CategoryToType(2));
            Assert.Equal(ItemType.Anchor, PenetrationExtensions.CategoryToType(3));
            Assert.Equal(ItemType.CustomType, PenetrationExtensions.CategoryToType(0));
        }

        [Fact]
        public void NamedAttributesAreFoundByExactName()
        {
            // Two attributes whose names differ only in case; the lookup must pick the one with
            // the exact case.
            var attributes = new List<PenetrationAttributeEntity>
            {
                new PenetrationAttributeEntity { Name = "article number", SelectedValue = "x" },
                new PenetrationAttributeEntity { Name = "Article Number", SelectedValue = "A-1" },
            };

            // A-1 rather than x, so the name match is case-sensitive.
            Assert.Equal("A-1", attributes.GetArticleNumber().SelectedValue);
            Assert.Null(attributes.GetSerialNumber());
            // An entity with no attributes yields null rather than throwing.
            Assert.Null(new PenetrationEntity().GetBatchNumber());
        }

        [Fact]
        public void LocalDataIsAnyUpdateFlag()
        {
            // IsDownloaded and IsSyncing are not update flags, so on their own they give no local
            // data.
            Assert.False(new ProjectInfo { IsDownloaded = true, IsSyncing = true }.HasLocalData());
            Assert.True(new ProjectInfo { IsImageUpdated = true }.HasLocalData());
        }

        [Fact]
        public void TransactionStatusIsReadFromTheServersWords()
        {
            // Spaces around the word are ignored, and the underscored server word maps to its enum
            // member.
            Assert.Equal(TransactionStatus.CommitSuccess, JsonConvert.DeserializeObject<TransactionResponseModel>("{\"status\":\" COMMIT_SUCCESS \"}").Status);
            Assert.Equal(TransactionStatus.RollbackFail, JsonConvert.DeserializeObject<TransactionResponseModel>("{\"status\":\"ROLLBACK_FAIL\"}").Status);
        }

        [Fact]
        public void BooleansAreReadFromWordsAndNumbers()
        {
            var converter = new BooleanJsonConverter();
            // Quoted words, with spaces trimmed, and bare numbers are both read; 0 reads as false.
            Assert.True(JsonConvert.DeserializeObject<bool>("\" Yes \"", converter));
            Assert.False(JsonConvert.DeserializeObject<bool>("0", converter));
            Assert.True(JsonConvert.DeserializeObject<bool>("true", converter));
        }

        [Fact]
        public void FloorPlansAndMarkersCompareOnTheirIdentity()
        {
            // Equality ignores Path and the case of the file name but compares Width exactly, so
            // 100.0001 differs.
            var plan = new FloorPlanInfo { Id = 4, FileName = "Plan.PDF", Width = 100, Height = 50, Path = "a" };
            Assert.Equal(plan, new FloorPlanInfo { Id = 4, FileName = "plan.pdf", Width = 100, Height = 50, Path = "b" });
            Assert.NotEqual(plan, new FloorPlanInfo { Id = 4, FileName = "plan.pdf", Width = 100.0001, Height = 50 });

            // Markers compare on Title and CategoryId, and Coordinates are ignored.
            var marker = new Marker { Title = "P1", CategoryId = 1, Coordinates = new double[] { 1, 2, 3, 4 } };
            Assert.Equal(marker, new Marker { Title = "P1", CategoryId = 1 });
            Assert.NotEqual(marker, new Marker { Title = "P1", CategoryId = 2 });
            // GetEnd returns the third and fourth of the four coordinates.
            Assert.Equal(new[] { 3.0, 4.0 }, marker.GetEnd());
        }

        [Fact]
        public void TutorialScreensHaveTitleAndTextKeys()
        {
            Assert.Equal("SearchByQRTitle", TutorialScreenType.SearchByQrCode.ToTitleKey());
            Assert.Equal("SyncDataText", TutorialScreenType.SyncYourData.ToTextKey());
        }
    }
}
