/*
 * Checks the business rules for items, QR and DMC codes, copies and hierarchy values against a
 * seeded database in a fresh BusinessApp container. AddAnchor adds anchor item 31 of category 3
 * with three attributes whose values are the parts of Dmc, so the uniqueness checks have an
 * existing holder. Refused calls are compared with the errors the notification queue got, in
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BusinessLogic.Interfaces;
using CrossCutting.Enums;
using CrossCutting.Events;
using CrossCutting.Interfaces;
using DataAccess.Database.Repositories;
using Models;
using Models.Audit;
using MvvmCross.IoC;
using RentaNia.Tests.DataAccess;
using RentaNia.Tests.Networking;
using Xunit;
using static CrossCutting.Enums.ErrorState;

namespace RentaNia.Tests.BusinessLogic;

/// <summary>The rules an item, its codes and the hierarchy keep on the real database.</summary>
[Collection(ServerCollection.Name)]
public class ItemRulesTests
{
    /// <summary>
    /// The 25 digits are 7 of article number, 12 of batch number and 6 of serial number.
    /// </summary>
    private const string Dmc = "1234567" + "123456789012" + "000001";

    /// <summary>Anchor 31 of project 1 holding the DMC code above.</summary>
    private static async Task AddAnchor(IMvxIoCProvider ioc)
    {
        await ioc.Add(new PenetrationEntity { Id = 31, ProjectId = 1, CategoryId = 3, PenetrationLabel = "A31" });
        // The slices give ("1234567", "123456789012", "000001"), matching what the DmcCodeService
        // getters return in the second test.
        var parts = new[] { ("Article Number", Dmc[..7]), ("Batch Number", Dmc[7..19]), ("Serial Number", Dmc[19..]) };
        for (var i = 0; i < parts.Length; i++)
        {
            // Standard attributes get ids 91 to 93 and item attributes ids 95 to 97, each linked
            // to its standard attribute by 91 + i.
            await ioc.Add(new PenetrationStandardAttributesEntity { Id = 91 + i, ProjectId = 1, CategoryId = 3, Name = parts[i].Item1 });
            await ioc.Resolve<IPenetrationAttributeRepository>().AddAsync(new PenetrationAttributeEntity
            { Id = 95 + i, ProjectId = 1, CategoryId = 3, PenetrationId = 31, PenetrationStandardAttributesEntityId = 91 + i, Name = parts[i].Item1, SelectedValue = parts[i].Item2 });
        }
    }

    [Fact]
    public async Task SavingAnItemChecksLabelQrCodeMarkerAndAnchorRules()
    {
        var ioc = await BusinessApp.Start().Seed();
        await AddAnchor(ioc);
        var errors = ioc.Errors();
        var validation = ioc.Resolve<IPenetrationValidationService>();
        // New items default to category 2; anchors are category 3.
        PenetrationEntity Item(string label, string qr = null, long category = 2) => new() { ProjectId = 1, CategoryId = category, PenetrationLabel = label, QrCode = qr };
        // Refused clears the list first, so the returned array holds only the errors of this one
        // Validate call.
        async Task<ErrorState[]> Refused(PenetrationEntity item)
        {
            errors.Clear();
            Assert.False(await validation.Validate(item));
            return errors.ToArray();
        }

        // Label: not blank, at most 20 characters, unique in project and category unless the items share a QR code.
        Assert.Equal(new[] { PenetrationLabelCanNotBeEmpty, InvalidItemLabel }, await Refused(Item(" ")));
        // 21 characters, one past the 20-character limit.
        Assert.Equal(new[] { InvalidItemLabel }, await Refused(Item(new string('x', 21))));
        // " p11" clashes with an item in category 2, while "p11" passes in category 1, so
        // uniqueness is checked per category.
        Assert.Equal(new[] { PenetrationLabelIsNotUnique, InvalidItemLabel }, await Refused(Item(" p11")));
        Assert.True(await validation.Validate(Item("p11", category: 1)));
        // Item 21 "P!1" holds "QR-9": the label is free for the same code, but the code is no Elteza code.
        Assert.Equal(new[] { NotEltezaQrCode }, await Refused(Item("p!1", "qr-9")));
        // "AB12" gives a length error before the code error; the 12-character code used next
        // passes both.
        Assert.Equal(new[] { QrCodeLengthError, NotEltezaQrCode }, await Refused(Item("N1", "AB12")));

        // A marker needs a floor plan that exists.
        var marked = Item("N1", "AB12CD34EF56");
        (marked.Coordinates, marked.FloorPlanEntityId) = ("0.1,0.2,0.3,0.4", 99);
        // Floor plan 99 is refused and 51 is accepted; only the floor plan id differs between the
        // two calls.
        Assert.Equal(new[] { UnassignedFloorplan }, await Refused(marked));
        marked.FloorPlanEntityId = 51;
        Assert.True(await validation.Validate(marked));

        // An anchor needs a product and a whole DMC code that no other anchor holds.
        var anchor = Item("A1", category: 3);
        Assert.Equal(new[] { MainProductNotSelected }, await Refused(anchor));
        anchor.Product = new ProductsEntity { Id = 7 };
        // Only the first two attributes (article and batch) are given, so the serial part is
        // missing and the DMC counts as empty.
        anchor.PenetrationAttributes = (await ioc.Resolve<IPenetrationAttributeRepository>().GetAllAsync(a => a.PenetrationId == 31)).Take(2).ToList();
        Assert.Equal(new[] { DmcCodeIsEmpty }, await Refused(anchor));
        anchor.PenetrationAttributes = await ioc.Resolve<IPenetrationAttributeRepository>().GetAllAsync(a => a.PenetrationId == 31);
        // With all three parts equal to anchor 31's, a new anchor is refused. Giving the item Id
        // 31 makes it the holder itself, and it passes.
        Assert.Equal(new[] { AnchorDmcIsNotUnique }, await Refused(anchor));
        anchor.Id = 31;
        Assert.True(await validation.Validate(anchor));
    }

    [Fact]
    public async Task ScannedQrAndDmcCodesAreAssignedOnlyWhereFree()
    {
        var ioc = await BusinessApp.Start().Seed();
        await AddAnchor(ioc);
        var qrErrors = new List<(ErrorState Error, string Item)>();
        // The item name comes only from QrCodeValidationErrorEventArgs; other event args record
        // null.
        ioc.Resolve<INotificationQueue>().ErrorOccurredEvent += (_, e) => qrErrors.Add((e.Error, (e as QrCodeValidationErrorEventArgs)?.PenetrationName));
        var qr = ioc.Resolve<IQrCodeService>();
        var items = ioc.Resolve<IPenetrationService>();

        // The URL prefix is stripped, leaving the 12-character code.
        var code = qr.ValidateAndGetQrCodeValue(qr.QrCodeUrl + "AB12CD34EF56");
        Assert.Equal("AB12CD34EF56", code);
        // With anything before the prefix the result is the empty string, not the code.
        Assert.Equal("", qr.ValidateAndGetQrCodeValue("x" + qr.QrCodeUrl + code));

        var first = await items.GetPenetrationFullById(21, null);
        Assert.True(await qr.ValidateQrCodeForMixed(first, code));
        (first.QrCode, first.Coordinates) = (code, "1,2,3,4");
        await items.SaveAsync(first);

        // In the same room the code asks to join item 21's set; in another room it is refused.
        var sameRoom = new PenetrationEntity { ProjectId = 1, CategoryId = 2, HierarchyLevelOneId = 11, HierarchyLevelTwoId = 13, PenetrationLabel = "5" };
        var otherRoom = new PenetrationEntity { ProjectId = 1, CategoryId = 2, HierarchyLevelOneId = 11, HierarchyLevelTwoId = 14, PenetrationLabel = "6" };
        Assert.False(await qr.ValidateQrCodeForMixed(sameRoom, code));
        Assert.False(await qr.ValidateQrCodeForMixed(otherRoom, code));
        // Both errors name item 21's label "P!1". The same-room item gets the mixed-set question,
        // while the other room (level two 14 rather than 13) gets the hierarchy error.
        Assert.Equal(new[] { (QrCodeMixedPenetration, "P!1"), (QrCodeHierarchyError, "P!1") }, qrErrors);

        // Joining takes the set's label and marker; moving one marker of the set moves the other.
        var joined = await items.SaveAsync(await items.UpdatePenetrationForMixed(sameRoom, code));
        Assert.Equal(("P!1", "1,2,3,4"), (joined.PenetrationLabel, joined.Coordinates));
        joined = await items.GetPenetrationFullById(joined.Id.Value, joined.LocalUniqueId);
        joined.Coordinates = "5,6,7,8";
        await items.SaveAsync(joined);
        // Item 21 is reloaded to see that the joined item's marker move reached it too.
        first = await items.GetPenetrationFullById(21, null);
        Assert.Equal("5,6,7,8", first.Coordinates);

        // A code shared by a set changes only by leaving the set, which gives a fresh number as label.
        qrErrors.Clear();
        Assert.False(await qr.ValidateQrCodeForMixed(first, "ZZ12CD34EF56"));
        // A different code for a set member queues exactly one error, the ask to leave the set.
        Assert.Equal(QrCodeDeleteFromMixedPenetration, Assert.Single(qrErrors).Error);
        var left = await items.DeletePenetrationFromMixed(first, "ZZ12CD34EF56");
        // Leaving the set resets the label to "1", the number to 1, the marker to "" and the floor
        // plan to null.
        Assert.Equal(("1", 1L, "", (long?)null), (left.PenetrationLabel, left.PenetrationNumber, left.Coordinates, left.FloorPlanEntityId));

        // DMC scan: 25 digits, split 7/12/6, free unless another anchor of the category holds all three parts.
        var dmc = ioc.Resolve<IDmcCodeService>();
        // 24 valid digits followed by a letter are rejected.
        Assert.False(dmc.IsDmcCodeValid(Dmc[..24] + "x"));
        var parts = (a: dmc.GetArticleNumberFromDmc(Dmc), b: dmc.GetBatchNumberFromDmc(Dmc), s: dmc.GetSerialNumberFromDmc(Dmc));
        Assert.True(dmc.IsDmcCodeValid(Dmc));
        Assert.Equal(("1234567", "123456789012", "000001"), parts);
        // With no id, anchor 31 already holds the code. Passing 31 excludes its own record, and a
        // different serial is free.
        Assert.False(await dmc.IsUniqueDmc(1, 3, null, parts.a, parts.b, parts.s));
        Assert.True(await dmc.IsUniqueDmc(1, 3, 31, parts.a, parts.b, parts.s));
        Assert.True(await dmc.IsUniqueDmc(1, 3, null, parts.a, parts.b, "000002"));
    }

    [Fact]
    public async Task CopiesAreNumberedAndLabelledAfterTheOrigin()
    {
        var ioc = await BusinessApp.Start().Seed();
        var items = ioc.Resolve<IPenetrationService>();
        // Item 23 has a 20-character label, so any "(n)" prefix forces a cut.
        await ioc.Add(TestDatabase.Item(23, "ABCDEFGHIJKLMNOPQRST", 13, SyncStatus.Synced));
        // Copies records the ids before copying and returns only the new items, ordered by number.
        async Task<List<PenetrationEntity>> Copies(long id, int count)
        {
            var before = (await ioc.All<PenetrationEntity>()).Select(p => p.Id).ToList();
            await items.CopyPenetration(id, null, count);
            return (await ioc.All<PenetrationEntity>()).Where(p => !before.Contains(p.Id)).OrderBy(p => p.PenetrationNumber).ToList();
        }

        // Numbers follow the highest numeric label; labels count the origin's copies.
        var copies = await Copies(21, 2);
        // The first two copies of item 21 are numbered 1 and 2 and labelled "(1)P!1" and "(2)P!1".
        Assert.Equal(new[] { ("(1)P!1", 1L), ("(2)P!1", 2L) }, copies.Select(c => (c.PenetrationLabel, c.PenetrationNumber)));
        var products = await ioc.All<PenetrationProductEntity>();
        // Each copy keeps the origin's product and room (level two 13) and is marked Updated for
        // sync.
        Assert.All(copies, c => Assert.Equal(("Collar", 13L, SyncStatus.Updated), (products.Single(p => p.PenetrationId == c.Id).Name, c.HierarchyLevelTwoId, c.SyncStatus)));
        Assert.Equal("(3)P!1", Assert.Single(await Copies(21, 1)).PenetrationLabel);
        // Three Created audit entries, one for each copy made so far (2 + 1).
        Assert.Equal(3, (await ioc.All<AuditPenetrationEntity>()).Count(a => a.Status == AuditItemStatus.Created));

        // A long origin is cut to 20 characters; a copy whose label is taken gets a hash instead.
        Assert.Equal("(1)ABCDEFGHIJKLMNOPQ", Assert.Single(await Copies(23, 1)).PenetrationLabel);
        // That label is already taken, so the second copy keeps 15 characters and adds "#" and 4
        // lowercase letters or digits, 20 in all.
        Assert.Matches(@"^\(1\)ABCDEFGHIJKL#[a-z0-9]{4}$", Assert.Single(await Copies(23, 1)).PenetrationLabel);
    }

    [Fact]
    public async Task HierarchyValueNamesAreUniqueUnderTheirParent()
    {
        var ioc = await BusinessApp.Start().Seed();
        // Hierarchy 5 is the level-2 "Room" level that new values belong to.
        await ioc.Add(new HierarchyEntity { Id = 5, ProjectId = 1, Name = "Room", Level = 2 });
        var errors = ioc.Errors();
        var hierarchy = ioc.Resolve<IHierarchyService>();
        HierarchyValueEntity Room(string name, long parent = 11) => new() { ProjectId = 1, HierarchyId = 5, ParentId = parent, Name = name };

        Assert.False(await hierarchy.AddHierarchyValueAsync(Room(" room_1 ")));
        // " room_1 " is refused under parent 11 with exactly one error, while "Room_1" under
        // parent 13 is accepted, so the check is per parent.
        Assert.Equal(new[] { HierarchyValueIsNotUnique }, errors);
        Assert.True(await hierarchy.AddHierarchyValueAsync(Room("Room_1", parent: 13)));

        var added = Room("Room 2");
        Assert.True(await hierarchy.AddHierarchyValueAsync(added));
        var stored = await hierarchy.GetHierarchyValueByLocalId(added.LocalUniqueId);
        var parent = await hierarchy.GetHierarchyValueById(11);
        // A stored value gets its parent's level plus one, Updated sync status and a negative Id.
        Assert.Equal((parent.Level + 1, SyncStatus.Updated, true), (stored.Level, stored.SyncStatus, stored.Id < 0));
        Assert.Contains("Room 2", (await hierarchy.GetHierarchyValues(1, 11)).Select(v => v.Name));
        // The audit entry records both the hierarchy's name and the new value's name.
        var audit = (await ioc.All<AuditHierarchyEntity>()).Single(a => a.HierarchyValueId == stored.Id);
        Assert.Equal(("Room", "Room 2"), (audit.HierarchyName, audit.HierarchyValueName));
    }
}
