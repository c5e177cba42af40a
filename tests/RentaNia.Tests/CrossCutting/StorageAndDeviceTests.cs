/*
 * Tests settings persistence, device id, connection state, zipping and image quality.
 * SettingsStorageService reads through a secure provider and a preferences provider, so a new
 * instance sees what an earlier one saved. DeviceInfoService and Connection build on those
 * settings. Where a test needs never-saved defaults, it deletes the stored fields first.
 */
using System;
using System.IO;
using System.IO.Compression;
using CrossCutting.Providers;
using CrossCutting.Services;
using Xunit;

namespace RentaNia.Tests.CrossCutting
{
    public class StorageAndDeviceTests
    {
        /// <summary>
        /// Each call builds a new service over new providers, so a value read back shows it was
        /// stored rather than held by one instance.
        /// </summary>
        private static SettingsStorageService NewSettings()
            => new SettingsStorageService(new SecureStorageProvider(), new PreferencesStorageProvider());

        [Fact]
        public void SettingsKeepTheirValuesAndDefaultsWhenNeverSaved()
        {
            var preferences = new PreferencesStorageProvider();
            // Deleting these keys first makes the reads below see never-saved values, whatever
            // earlier tests stored.
            preferences.DeleteField("IsTakePhotoByAddingItemEnabledKey");
            preferences.DeleteField("NpsAccessTokenCreationDateTimeKey");
            var settings = NewSettings();

            Assert.True(settings.IsTakePhotoByAddingItemEnabled);
            Assert.Equal(DateTime.MinValue, settings.NpsAccessTokenCreationDateTime);

            var created = new DateTime(2026, 12, 13, 10, 30, 0, DateTimeKind.Utc);
            settings.IsTakePhotoByAddingItemEnabled = false;
            settings.NpsAccessTokenCreationDateTime = created;
            settings.NpsAccessToken = "token";

            // A second service reads back all three values, the preference ones and the secure
            // token alike.
            var reread = NewSettings();
            Assert.False(reread.IsTakePhotoByAddingItemEnabled);
            Assert.Equal(created, reread.NpsAccessTokenCreationDateTime);
            Assert.Equal("token", reread.NpsAccessToken);
        }

        [Fact]
        public void SecureFieldDeletedReadsEmpty()
        {
            var secure = new SecureStorageProvider();
            secure.SetField("UserEmailKey", "user@site.example");
            Assert.Equal("user@site.example", NewSettings().UserEmail);

            // Once the secure field is gone, the property reads string.Empty rather than null or
            // the old value.
            secure.DeleteField("UserEmailKey");
            Assert.Equal(string.Empty, NewSettings().UserEmail);
        }

        [Fact]
        public void DeviceIdIsGeneratedOnceAndKept()
        {
            var settings = NewSettings();
            // Clearing the stored id makes DeviceInfoService create a GUID and save it, so a later
            // service over fresh settings reads the same id.
            settings.DeviceId = string.Empty;

            var first = new DeviceInfoService(settings).DeviceId;

            Assert.True(Guid.TryParse(first, out _));
            Assert.Equal(first, new DeviceInfoService(NewSettings()).DeviceId);
        }

        [Fact]
        public void ConnectionIsOfflineInOfflineModeAndTellsOfEachChange()
        {
            var connection = new Connection(NewSettings(), new TestLog());
            var changes = 0;
            connection.ConnectionChanged += (s, e) => changes++;

            // Each set of IsOfflineMode raises ConnectionChanged, so two sets give two events.
            // Offline mode makes IsOnline false while HasInternet stays true. The final line turns
            // offline mode back off.
            connection.IsOfflineMode = false;
            Assert.True(connection.IsOnline);

            connection.IsOfflineMode = true;
            Assert.True(connection.HasInternet);
            Assert.False(connection.IsOnline);
            Assert.Equal(2, changes);
            connection.IsOfflineMode = false;
        }

        [Fact]
        public void ZipperReplacesAnEarlierArchive()
        {
            var folder = TestEnvironment.NewFolder();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            var zipPath = Path.Combine(TestEnvironment.NewFolder(), "backup.zip");
            // A file already sits at the target path; afterwards the archive holds only a.txt, so
            // the old file was replaced, not appended to.
            File.WriteAllText(zipPath, "old");

            new Zipper(new TestLog()).Zip(folder, zipPath);

            using var archive = ZipFile.OpenRead(zipPath);
            Assert.Equal("a.txt", Assert.Single(archive.Entries).FullName);
        }

        [Fact]
        public void ImageQualityFallsWithSizeAboveOneMegabyte()
        {
            var compressor = new TestCompressor();
            var big = Path.Combine(TestEnvironment.NewFolder(), "big.jpg");
            // 2,500,000 bytes is above one megabyte and gets quality 40, compared to 3 decimal
            // places; a 10-byte file keeps full quality 100.
            File.WriteAllBytes(big, new byte[2500000]);
            var small = Path.Combine(TestEnvironment.NewFolder(), "small.jpg");
            File.WriteAllBytes(small, new byte[10]);

            Assert.Equal(40f, compressor.GetTargetImageQuality(big), 3);
            Assert.Equal(100f, compressor.GetTargetImageQuality(small));
        }

        /// <summary>
        /// This empty subclass gives an instance of BaseImageCompressor on which
        /// GetTargetImageQuality can be called.
        /// </summary>
        private class TestCompressor : BaseImageCompressor
        {
        }
    }
}
