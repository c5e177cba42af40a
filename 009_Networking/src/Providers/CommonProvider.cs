/*
 * Base for every provider. It keeps two process-wide cancellation sources that request code reads
 * at call time, and it cancels or renews them when the connection changes. When the device is
 * offline, the main source is cancelled. When it is online but without internet, only the second
 * source is cancelled. Once both checks pass, any cancelled source is replaced with a fresh one. A
 * static constructor also installs a global certificate check on ServicePointManager.
 */
using System;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using CrossCutting.Interfaces;
using Networking.Exceptions;
using Refit;
using ServicePointManager = System.Net.ServicePointManager;

namespace Networking.Providers
{
	public abstract class CommonProvider
    {
        #region AllowedPublicKeys
        /// <summary>
        /// Certificate public keys that the validation callback accepts, in the hex string form
        /// GetPublicKeyString returns. A server certificate whose key is not an exact entry is
        /// rejected by the callback.
        /// </summary>
        static readonly List<string> allowedPublickKeys = new List<string> { "3082010A0282010100C2F3E41500C5F0A40CE949E721A4FF701A3F5FFA982CC1FC9474EBCDA1DD8657AA7903E7DA634F4AAB7218F441F6F1DB3E2381E218FE1153D27778A3DF6E86D34B052B36C0EA42FAE4A129289A5B7E6314C74DA63934A08318247F547699049D1BB005F8D556CE906DFDF468A540D105992F601ADB88A9663826F16D4DFB7E47CCA5A9BBFFBA802800E0F38DABFFEE11B33EE717ABA89181957BD8F69794C77D3E48BFE96524095FD19219656114A0B1C23936015A0E5673C4136632791A83B1247DCB745CF1A76EE77B31C2D9BBA067A368DA0299B9350103DE167FD36FDEC1CEBB406D6DBEBA0A3E397C630CA23AB57BACA3BC98265BFE29B1700D82E90E5B0203010001"
                                                           , "3082010A0282010100A3B6B5F444548B3C1B79E7330DBA62EAADD7660CD1BC69991920F4F94D33541034AD814E1535B85A5856B4CD6133D195C894E3DEAAB2A08E95C8573D024AC9AB979649B5CEE520B1684396A9FD0E805DC6C7C71BDF427FAD6BA2866A589C2457C56F2AA4FB814149B0F0E5F51BE2CF3BA76F31B550C0C9BF6A91B3DFFC34353EBC9FED78B5213428A524254C886357CE3CA02C9E6EBBB5658AFB7785BCA844936EDC7331E1C833AAD86EEBB7F251E116A1E2D10C59055DE67AC1D9EACFE0C9E8AFCCF6A13FE80B797B0AFEF8947918053B174EA44AC32C35791001E1FA5206CBCD1642D449A9279284FD813A7F21B8F9BA3D7A8CFBA467F18603CA378395E5070203010001"
                                                           , "3082010A0282010100BBB5854CDC1128BB2B5F08F20C560C915483653B5EF01EFE65D250FD5C7B547C4F7CCB6B503B3A9E91618D51F9EB76B39808B687F190A8CC10A9B353E67CFE2D638C8B4F92C1C4532811B62440514C6256645398222FFFF6555E23C67A1743E65D4F8051CE8B7AA37DC7EBFCDE6854A787CE6EC69415087462082442EE48E98A77BE1500BCD65D1AEE5937AA244AEB80A7B60E7C494513ECB3840210B5231832BF810D84462637F2DB520826FA65C195398C7606A20E1436350429AF207F775C75182EBF586E70DAF443C221BBD3D1B2F6F9F1DBA195C789D87485949388F9462C4000C5EE712FE8625BA30FFC1AAC93F142F206B1109730797B92B46539BD210203010001" };

        #endregion

        /// <summary>
        /// Static, so all provider instances share it. The field is reassigned rather than reset,
        /// so request code must read it when the request runs in order to see a renewed source.
        /// </summary>
        protected static CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        protected static CancellationTokenSource cancellationTokenSourceWithoutOffline = new CancellationTokenSource();
        
        static CommonProvider()
        {
            // Runs once per process. It returns true only when the certificate's key string
            // matches an entry, whatever sslPolicyErrors reports. A null certificate gives a null
            // key, which matches nothing.
            ServicePointManager.ServerCertificateValidationCallback += (sender, certificate, chain, sslPolicyErrors)
                  => allowedPublickKeys.Contains(certificate?.GetPublicKeyString());
        }

        readonly IConnection connection;
        /// <summary>
        /// One per instance, so it orders only this instance's handler runs. The handler is async
        /// void, so without it overlapping events could interleave their checks and replacements.
        /// </summary>
        readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        protected CommonProvider(IConnection connection)
	    {
            this.connection = connection;
            this.connection.ConnectionChanged += OnAbilityToUseMobileInternetChanged;
		}

        private async void OnAbilityToUseMobileInternetChanged(object sender, EventArgs eventArgs)
        {
            await semaphoreSlim.WaitAsync();

            try
            {
                if (!connection.IsOnline)
                {
                    RequestCancel(cancellationTokenSource);
                    return;
                }

                if (!connection.HasInternet)
                {
                    RequestCancel(cancellationTokenSourceWithoutOffline);
                    return;
                }

                // Only cancelled sources are replaced. Requests that already took a token from the
                // old source stay cancelled, and later calls pick up the new one.
                if (cancellationTokenSource.IsCancellationRequested)
                {
                    cancellationTokenSource = new CancellationTokenSource();
                }

                if (cancellationTokenSourceWithoutOffline.IsCancellationRequested)
                {
                    cancellationTokenSourceWithoutOffline = new CancellationTokenSource();
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        private void RequestCancel(CancellationTokenSource cancellationSource)
        {
            // Passing true makes the first exception thrown by a registered callback propagate out
            // of Cancel at once, and the remaining callbacks are skipped.
            cancellationSource.Cancel(true);
        }
	}
}
