/*
 * Pins down the model's small rules by calling the model types directly. The rules checked are
 * SessionKey equality, ServerModel and SessionModel raising PropertyChanged only for values that
 * differ, and the session load counter raising IsLoading only when it crosses zero. NewSession
 * gives a baseline session that tests change one field at a time. Changes records, in order, the
 * property names raised while an action runs. The two SessionModel and SessionsModel tests also
 * need a TestFarm and a root from ModelFactory.Create, because those types are built from a live
 * root.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.XaAdminMobile.Model;
using Obrotro.XenApp.Commands;
using Xunit;

namespace Obrotro.XaAdminMobile.Tests
{
    /// <summary>
    /// The rules the model's jobs rest on: session identity, change notifications and the
    /// loading count.
    /// </summary>
    public class ModelRuleTests
    {
        /// <summary>
        /// Each call returns a fresh instance, so changing one session never alters a key already
        /// built from another.
        /// </summary>
        private static XASession NewSession()
        {
            return new XASession { SessionId = 4, LogOnTime = new DateTime(2026, 12, 1, 8, 0, 0), ServerName = "SRV1", AccountName = "CORP\\ann", BrowserName = "Notepad" };
        }

        /// <summary>
        /// The handler is never detached, so a list from an earlier call keeps collecting later
        /// events; tests therefore assert on each list straight after its call.
        /// </summary>
        private static List<string> Changes(System.ComponentModel.INotifyPropertyChanged source, Action action)
        {
            var names = new List<string>();
            source.PropertyChanged += (sender, e) => names.Add(e.PropertyName);
            action();
            return names;
        }

        [Fact]
        public void SessionKeyIsEqualOnlyWhenAllFiveFieldsMatch()
        {
            var key = new SessionKey(NewSession());
            var same = new SessionKey(NewSession());
            Assert.True(key.Equals(same));
            Assert.True(key.Equals((object)same));
            Assert.Equal(key.GetHashCode(), same.GetHashCode());

            // Each entry alters exactly one of the five fields. The lower-case ServerName shows
            // the key compares server names by case, unlike ServerModel.Update below.
            var differences = new Action<XASession>[]
            {
                s => s.SessionId = 5,
                s => s.LogOnTime = null,
                s => s.ServerName = "srv1",
                s => s.AccountName = "CORP\\ben",
                s => s.BrowserName = null,
            };
            foreach (var change in differences)
            {
                XASession other = NewSession();
                change(other);
                Assert.False(key.Equals(new SessionKey(other)));
            }

            // A null key compares unequal rather than throwing.
            Assert.False(key.Equals((SessionKey)null));
        }

        [Fact]
        public void ServerModelUpdateReportsOnlyWhatDiffers()
        {
            // The model starts from a load record only, so the first Update with server details is
            // expected to report the zone and logon mode but not Load, which XAServer does not
            // carry.
            var model = new ServerModel(new XAServerLoad { ServerName = "SRV1", Load = 100 });
            var server = new XAServer { ServerName = "SRV1", ZoneName = "Zone", IPAddresses = new[] { "a" }, IcaPortNumber = 1494 };

            List<string> first = Changes(model, () => model.Update(server));
            Assert.Contains("ZoneName", first);
            Assert.Contains("LogonMode", first);
            Assert.DoesNotContain("Load", first);

            // Name, zone and address differ from the first server only in letter case, and the
            // test expects no notifications at all, so Update compares these without regard to
            // case.
            var sameButCase = new XAServer { ServerName = "srv1", ZoneName = "ZONE", IPAddresses = new[] { "A" }, IcaPortNumber = 1494 };
            Assert.Empty(Changes(model, () => model.Update(sameButCase)));

            var otherPort = new XAServer { ServerName = "srv1", ZoneName = "ZONE", IPAddresses = new[] { "A" }, IcaPortNumber = 2598 };
            // Only the port differs, so exactly one name is expected.
            Assert.Equal(new[] { "IcaPortNumber" }, Changes(model, () => model.Update(otherPort)));
            Assert.Equal(2598, model.IcaPortNumber);
            Assert.Equal(LogOnMode.Unknown, model.LogonMode);
        }

        [Fact]
        public void ServerModelUpdateLoadReportsOnlyAChangedLoad()
        {
            var model = new ServerModel(new XAServer { ServerName = "SRV1" });

            // The model was built from a server record without a load, so 300 differs and raises
            // Load once; the repeated identical load raises nothing.
            Assert.Equal(new[] { "Load" }, Changes(model, () => model.UpdateLoad(new XAServerLoad { ServerName = "SRV1", Load = 300 })));
            Assert.Empty(Changes(model, () => model.UpdateLoad(new XAServerLoad { ServerName = "SRV1", Load = 300 })));
            Assert.Equal(300u, model.Load);
        }

        [Fact]
        public void SessionModelUpdateReportsChangedFieldsAndTheFirstFullLoad()
        {
            // SessionModel needs a root and its SessionsModel, and creating the root needs the
            // farm file and cleared settings that TestFarm provides.
            using (new TestFarm())
            using (var root = (DefaultModel)ModelFactory.Create())
            {
                var model = new SessionModel(NewSession(), root, (SessionsModel)root.Sessions);

                XASession full = NewSession();
                full.ClientName = "PAD";
                // The account differs from the model's only in case and is expected to go
                // unreported, while ClientName is new; passing true is expected to also raise
                // IsFullStateLoaded.
                full.AccountName = "corp\\ANN";
                List<string> changes = Changes(model, () => model.Update(full, true));
                // Names are sorted because the test does not fix the order in which they are
                // raised.
                Assert.Equal(new[] { "ClientName", "IsFullStateLoaded" }, changes.OrderBy(n => n));
                Assert.True(model.IsFullStateLoaded);

                XASession partial = NewSession();
                partial.State = SessionConnectionState.Disconnected;
                // NewSession leaves ClientName unset, so this update is expected to report
                // ClientName as changing back along with State.
                changes = Changes(model, () => model.Update(partial));
                Assert.Equal(new[] { "ClientName", "State" }, changes.OrderBy(n => n));
                // A later update without the full flag leaves IsFullStateLoaded set.
                Assert.True(model.IsFullStateLoaded);

                // A null session raises nothing.
                Assert.Empty(Changes(model, () => model.Update(null)));
            }
        }

        [Fact]
        public void SessionLoadCountRaisesIsLoadingOnlyOnTheFirstAndLastLoad()
        {
            using (new TestFarm())
            using (IModelBase root = ModelFactory.Create())
            {
                var sessions = (SessionsModel)root.Sessions;
                // Waiting for the initial load to finish lets the counter start at zero, so the
                // first increment is a transition.
                TestFarm.WaitFor(() => sessions.Sessions.Count == 3);
                TestFarm.WaitFor(() => !sessions.IsLoading);

                // Going from 0 to 1 raises IsLoading, while going from 1 to 2 does not, so two
                // increments yield one name.
                Assert.Equal(new[] { "IsLoading" }, Changes(sessions, () => { sessions.IncrementSessionLoadCount(); sessions.IncrementSessionLoadCount(); }));
                Assert.True(sessions.IsLoading);
                Assert.Empty(Changes(sessions, sessions.DecrementSessionLoadCount));
                // Going from 1 to 0 raises it again.
                Assert.Equal(new[] { "IsLoading" }, Changes(sessions, sessions.DecrementSessionLoadCount));
                // A further decrement at zero raises nothing and leaves IsLoading false.
                Assert.Empty(Changes(sessions, sessions.DecrementSessionLoadCount));
                Assert.False(sessions.IsLoading);
            }
        }
    }
}
