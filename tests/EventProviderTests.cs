/*
 * Tests ICMPEvents_EventProvider against a fake event source that is both the connection-point
 * container and the connection point, and that records advised sinks by cookie. Each handler added
 * should advise one sink and receive the events raised on it. Removing a handler should unadvise
 * only its own sink, and removing it a second time should change nothing. Dispose should unadvise
 * all the remaining sinks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using ElnoRa;
using Xunit;

namespace Obrotro.XaAdminMobile.Tests
{
    public class EventProviderTests
    {
        /// <summary>
        /// An event source with one connection point, as the mobility runtime offers for ICMPEvents.
        /// </summary>
        private sealed class EventSource : IConnectionPointContainer, IConnectionPoint
        {
            internal readonly Dictionary<int, ICMPEvents> Sinks = new Dictionary<int, ICMPEvents>();
            /// <summary>
            /// The first cookie handed out is 42, so a provider that unadvises with a cookie it was
            /// not given, such as 0, fails the assertion in Unadvise.
            /// </summary>
            private int lastCookie = 41;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
            {
                Assert.Equal(typeof(ICMPEvents).GUID, riid);
                ppCP = this;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++this.lastCookie;
                this.Sinks.Add(pdwCookie, (ICMPEvents)pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                // Remove returns false for an unknown or already removed cookie, so unadvising
                // twice throws from here and fails the test.
                Assert.True(this.Sinks.Remove(dwCookie));
            }

            /// <summary>
            /// The provider is not expected to call these members, and any call to one throws and
            /// fails the test.
            /// </summary>
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }

            public void GetConnectionInterface(out Guid pIID) { throw new NotSupportedException(); }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { throw new NotSupportedException(); }

            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }

            internal void Raise(Action<ICMPEvents> raise)
            {
                // Iterates over a copy, so a sink that unadvises while it handles the event does
                // not change the dictionary during enumeration, which would throw.
                foreach (ICMPEvents sink in new List<ICMPEvents>(this.Sinks.Values))
                {
                    raise(sink);
                }
            }
        }

        [Fact]
        public void HandlersReceiveTheSourcesEventsUntilRemoved()
        {
            var source = new EventSource();
            var provider = new ICMPEvents_EventProvider(source);
            var buttons = new List<CMP_BUTTON_ID>();
            var states = new List<CMP_SESSION_STATE>();
            // Kept in variables so that the same delegate instances can be removed later.
            ICMPEvents_ButtonPressedEventHandler onButton = buttons.Add;
            ICMPEvents_SessionStateChangedEventHandler onState = states.Add;

            provider.ButtonPressed += onButton;
            provider.SessionStateChanged += onState;
            Assert.Equal(2, source.Sinks.Count);

            source.Raise(sink => sink.ButtonPressed(CMP_BUTTON_ID.CMP_BUTTON_BACK));
            source.Raise(sink => sink.SessionStateChanged(CMP_SESSION_STATE.CMP_SESSION_STATE_CONNECTED));
            Assert.Equal(CMP_BUTTON_ID.CMP_BUTTON_BACK, Assert.Single(buttons));
            Assert.Equal(CMP_SESSION_STATE.CMP_SESSION_STATE_CONNECTED, Assert.Single(states));

            provider.ButtonPressed -= onButton;
            Assert.Single(source.Sinks);
            source.Raise(sink => sink.ButtonPressed(CMP_BUTTON_ID.CMP_BUTTON_BACK));
            source.Raise(sink => sink.SessionStateChanged(CMP_SESSION_STATE.CMP_SESSION_STATE_LOCKED));
            Assert.Single(buttons);
            Assert.Equal(CMP_SESSION_STATE.CMP_SESSION_STATE_LOCKED, states[1]);

            // A second removal of the detached handler must leave the state sink advised and must
            // not call Unadvise again.
            provider.ButtonPressed -= onButton;
            Assert.Single(source.Sinks);
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            var source = new EventSource();
            var provider = new ICMPEvents_EventProvider(source);
            provider.ButtonPressed += button => { };
            provider.ButtonPressed += button => { };
            provider.SessionStateChanged += state => { };

            // The three handlers advised three sinks, and Unadvise asserts on each cookie, so
            // Dispose must release each of them exactly once.
            provider.Dispose();

            Assert.Empty(source.Sinks);
        }
    }
}
