namespace ElnoRa {
    using System.Collections.Generic;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>The events of ICMPEvents that a program subscribes to</summary>
    [System.Runtime.InteropServices.ComEventInterfaceAttribute(typeof(ElnoRa.ICMPEvents), typeof(ElnoRa.ICMPEvents_EventProvider))]
    public interface ICMPEvents_Event {
        
        event ElnoRa.ICMPEvents_SessionStateChangedEventHandler SessionStateChanged;
        
        event ElnoRa.ICMPEvents_ButtonPressedEventHandler ButtonPressed;
    }

    /// <summary>
    /// Connects handlers to an ICMPEvents event source: each handler gets its own sink helper, advised
    /// on the source's connection point, and the sink is unadvised when the handler is removed or the
    /// provider is disposed.
    /// </summary>
    public sealed class ICMPEvents_EventProvider : ElnoRa.ICMPEvents_Event, System.IDisposable {
        
        private readonly IConnectionPointContainer m_ConnectionPointContainer;
        
        private IConnectionPoint m_ConnectionPoint;
        
        private readonly List<ElnoRa.ICMPEvents_SinkHelper> m_aEventSinkHelpers = new List<ElnoRa.ICMPEvents_SinkHelper>();
        
        /// <summary>
        /// The event source must offer IConnectionPointContainer; its connection point for ICMPEvents
        /// is looked up when the first handler is added.
        /// </summary>
        public ICMPEvents_EventProvider(object pointContainer) {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pointContainer;
        }
        
        public event ElnoRa.ICMPEvents_SessionStateChangedEventHandler SessionStateChanged {
            add {
                lock (this) {
                    this.Advise(new ElnoRa.ICMPEvents_SinkHelper() { m_SessionStateChangedDelegate = value });
                }
            }
            remove {
                lock (this) {
                    this.Unadvise(this.m_aEventSinkHelpers.Find(sink => sink.m_SessionStateChangedDelegate == value));
                }
            }
        }
        
        public event ElnoRa.ICMPEvents_ButtonPressedEventHandler ButtonPressed {
            add {
                lock (this) {
                    this.Advise(new ElnoRa.ICMPEvents_SinkHelper() { m_ButtonPressedDelegate = value });
                }
            }
            remove {
                lock (this) {
                    this.Unadvise(this.m_aEventSinkHelpers.Find(sink => sink.m_ButtonPressedDelegate == value));
                }
            }
        }
        
        /// <summary>
        /// Unadvises every sink that is still connected.
        /// </summary>
        public void Dispose() {
            lock (this) {
                while (this.m_aEventSinkHelpers.Count > 0) {
                    this.Unadvise(this.m_aEventSinkHelpers[0]);
                }
            }
        }
        
        private void Advise(ElnoRa.ICMPEvents_SinkHelper sink) {
            if ((this.m_ConnectionPoint == null)) {
                System.Guid iid = typeof(ElnoRa.ICMPEvents).GUID;
                this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out this.m_ConnectionPoint);
            }
            int cookie;
            this.m_ConnectionPoint.Advise(sink, out cookie);
            sink.m_dwCookie = cookie;
            this.m_aEventSinkHelpers.Add(sink);
        }
        
        /// <summary>
        /// A null sink (a handler that was never added) is ignored.
        /// </summary>
        private void Unadvise(ElnoRa.ICMPEvents_SinkHelper sink) {
            if ((sink != null)) {
                this.m_aEventSinkHelpers.Remove(sink);
                this.m_ConnectionPoint.Unadvise(sink.m_dwCookie);
            }
        }
    }
}
