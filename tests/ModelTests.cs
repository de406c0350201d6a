/*
 * Runs the model end to end through ModelFactory.Create against a TestFarm file. Each test waits
 * with TestFarm.WaitFor before asserting, because the model does its loading on the thread pool.
 * The starting farm has two servers and three sessions, two on SRV1 and one on SRV2. Several tests
 * then rewrite the farm file with farm.Write and call Refresh, checking how the model follows the
 * new contents. The remaining tests cover session detail loading, resets, server-name checks, load
 * errors and settings that outlive a model instance.
 */
using System.Collections.Generic;
using System.Linq;
using Obrotro.XaAdminMobile.Model;
using Xunit;

namespace Obrotro.XaAdminMobile.Tests
{
    /// <summary>
    /// The model's jobs, through ModelFactory.Create() and a farm file of the test's own.
    /// </summary>
    public class ModelTests
    {
        [Fact]
        public void SessionsOfTheFarmArriveAndFollowItThroughSessionsChanged()
        {
            using (var farm = new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                TestFarm.WaitFor(() => model.Sessions.Sessions.Count == 3);
                // Sorted because the order sessions are added in is not fixed.
                Assert.Equal(new[] { "CORP\\ann", "CORP\\ben", "CORP\\cat" }, model.Sessions.Sessions.Select(s => s.AccountName).OrderBy(a => a));

                var changes = new List<SessionsChangedArgs>();
                // Subscribing only after the initial load means the list captures just the refresh
                // below.
                model.Sessions.SessionsChanged += (sender, e) => changes.Add(e);
                // The new farm keeps session 2 on SRV1, drops the other two sessions and adds
                // session 3 on SRV1. The expected diff is therefore one added and two removed,
                // leaving two sessions.
                farm.Write(TestFarm.Server("SRV1", 0), TestFarm.Session(2, "SRV1", "CORP\\ben", "Excel"), TestFarm.Session(3, "SRV1", "CORP\\dan", "Paint"));
                model.Sessions.Refresh();

                // The refresh is expected to produce a single SessionsChanged event carrying the
                // whole diff.
                TestFarm.WaitFor(() => changes.Count == 1);
                Assert.Equal("CORP\\dan", changes[0].AddedSessions.Single().AccountName);
                Assert.Equal(new[] { "CORP\\ann", "CORP\\cat" }, changes[0].RemovedSessions.Select(s => s.AccountName).OrderBy(a => a));
                Assert.Equal(2, model.Sessions.Sessions.Count);
                Assert.Null(model.Sessions.LastLoadError);
            }
        }

        [Fact]
        public void FullRefreshOfASessionLoadsItsDetails()
        {
            using (new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                TestFarm.WaitFor(() => model.Sessions.Sessions.Count == 3);
                ISessionModel session = model.Sessions.Sessions.Single(s => s.AccountName == "CORP\\ben");
                // The farm holds a client name for this session, but the initial load is expected
                // to leave it null; only a full refresh fills in details.
                Assert.Null(session.ClientName);

                session.Refresh(true);

                TestFarm.WaitFor(() => session.IsFullStateLoaded);
                Assert.Equal("CLIENT-2", session.ClientName);
                Assert.Equal(1024, session.HorizontalResolution);
            }
        }

        [Fact]
        public void ResetRemovesTheSessionsFromTheModelAndTheFarm()
        {
            using (var farm = new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                TestFarm.WaitFor(() => model.Sessions.Sessions.Count == 3);
                // ToList takes a snapshot before Reset changes the live collection.
                var reset = model.Sessions.Sessions.Where(s => s.ServerName == "SRV1").ToList();

                model.Sessions.Reset(reset);

                TestFarm.WaitFor(() => model.Sessions.Sessions.Count == 1);
                Assert.Equal("CORP\\cat", model.Sessions.Sessions.Single().AccountName);
                // farm.Sessions reads the current file again, showing Reset removed the two SRV1
                // sessions from the farm itself and not only from the model.
                Assert.Equal("CORP\\cat", (string)farm.Sessions.Single().Attribute("AccountName"));
            }
        }

        [Fact]
        public void ServersArriveWithTheirLoadsAndDetails()
        {
            using (var farm = new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                // The condition also requires every server to have a zone and a nonzero load, so
                // the asserts below do not race the arrival of details and loads.
                TestFarm.WaitFor(() => model.Servers.Servers.Count == 2 && model.Servers.Servers.All(s => s.ZoneName != null && s.Load > 0));

                IServerModel server = model.Servers.Servers.Single(s => s.Name == "SRV1");
                Assert.Equal(2500u, server.Load);
                // Two of the farm's sessions are on SRV1.
                Assert.Equal(2, server.SessionCount);
                Assert.Equal("Zone of SRV1", server.ZoneName);
                Assert.Equal(7500u, model.Servers.Servers.Single(s => s.Name == "SRV2").Load);

                // The same server under another letter case is still the same server.
                var removed = new List<IServerModel>();
                model.Servers.ServersChanged += (sender, e) => removed.AddRange(e.RemovedServers);
                // Same server under a lower-case name with a new zone; the refresh should update
                // the existing model rather than remove and re-add it.
                var renamed = TestFarm.Server("srv1", 2500);
                renamed.SetAttributeValue("ZoneName", "Zone 2");
                farm.Write(renamed, TestFarm.Server("SRV2", 7500));
                model.Servers.Refresh();

                // Also waiting for IsLoading to clear makes sure the refresh has finished before
                // asserting nothing was removed.
                TestFarm.WaitFor(() => server.ZoneName == "Zone 2" && !model.Servers.IsLoading);
                Assert.Empty(removed);
                // Assert.Same requires the very same instance, not an equal copy.
                Assert.Same(server, model.Servers.Servers.Single(s => s.ZoneName == "Zone 2"));
            }
        }

        [Fact]
        public void AConnectionTargetOutsideTheFarmSetsLastLoadError()
        {
            using (new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                // A name absent from the farm is expected to make both refreshes fail and record
                // LastLoadError, with the sessions error naming the server.
                model.ServerConfig.SetServerName("OUTSIDER");
                model.Sessions.Refresh();
                model.Servers.Refresh();

                TestFarm.WaitFor(() => model.Sessions.LastLoadError != null && model.Servers.LastLoadError != null);
                Assert.Contains("OUTSIDER", model.Sessions.LastLoadError);
            }
        }

        [Fact]
        public void TestServerNameAcceptsOnlyAFarmServer()
        {
            using (new TestFarm())
            using (IModelBase model = ModelFactory.Create())
            {
                string error;
                // A lower-case farm name is accepted, and success leaves error null.
                Assert.True(model.ServerConfig.TestServerName("srv2", out error));
                Assert.Null(error);

                Assert.False(model.ServerConfig.TestServerName("OUTSIDER", out error));
                Assert.NotNull(error);
            }
        }

        [Fact]
        public void ServerNameAndHistoryAreKeptForTheNextRun()
        {
            // TestFarm clears the settings key, so the first model starts from the default name.
            using (new TestFarm())
            {
                using (IModelBase model = ModelFactory.Create())
                {
                    Assert.Equal("localhost", model.ServerConfig.ServerName);
                    // The next run expects only the current name followed by SRV1, so the blank
                    // and localhost entries are not kept.
                    model.ServerConfig.SetServerHistory(new List<string> { "SRV1", "", "LOCALHOST" });
                    model.ServerConfig.SetServerName("SRV2");
                }

                // The first model has been disposed; this one must find the name and history saved
                // by it.
                using (IModelBase model = ModelFactory.Create())
                {
                    Assert.Equal("SRV2", model.ServerConfig.ServerName);
                    Assert.Equal(new[] { "SRV2", "SRV1" }, model.ServerConfig.ServerHistory);
                }
            }
        }
    }
}
