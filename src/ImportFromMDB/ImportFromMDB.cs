/*
 * Imports an MDB file by calling an import object hosted in another process over .NET Remoting
 * IPC, and relays that object's progress back to local subscribers. Import registers a client IPC
 * channel the first time it runs on an instance and gets a proxy at a fixed ipc URL. If anyone
 * listens to statusEvent, it attaches an EventSink to the remote Status event for the length of
 * the call. The sink forwards each callback to the handlers captured when it was built. The result
 * is the remote import's bool, or false when no file name is given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using System.Threading;
using LANNOLOR.Amelia.DataModule.Interface.Services;
using LANNOLOR.Amelia.Infrastructure.Interface;
using Microsoft.Practices.CompositeUI;
namespace LANNOLOR.Amelia.DataModule.Services.ImportFromMDB
{
    /// <summary>
    /// Registered as the IImportFromMDB service and created only when first requested.
    /// </summary>
    [Service(typeof(IImportFromMDB), AddOnDemand = true)]
    public class ImportFromMDB : IImportFromMDB
    {
        /// <summary>
        /// Set after registration so that later imports on this instance reuse the channel.
        /// </summary>
        bool _channelIsRegistered;

        #region IImportFromMDB Members

        /// <summary>
        /// Imports the given MDB file into the given dataSource through the remote import object
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool Import(IDataSource dataSource, string fileName)
        {
            bool ok = false;

            if (!_channelIsRegistered)
            {
                BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
                // The Full filter level lets incoming calls from the remote process, such as
                // Status callbacks into EventSink, carry types that the Low level rejects.
                serverProv.TypeFilterLevel = TypeFilterLevel.Full;
                BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
                IDictionary properties = new Dictionary<string, string>();
                properties["portName"] = "AmeliaClientIPCPort";
                // authorizedGroup limits connections to this channel to the current Windows
                // account.
                properties["authorizedGroup"] = WindowsIdentity.GetCurrent().Name;
                IpcChannel chan = new IpcChannel(properties, clientProv, serverProv);
                ChannelServices.RegisterChannel(chan, true);

                _channelIsRegistered = true;
                Thread.Sleep(2000);
            }

            // A null file name skips the remote call and returns false.
            if (fileName != null)
            {
                if (statusEvent != null) statusEvent(this, new StatusInfoEventArgs("Importing from '" + fileName + "'...", true, TraceEventType.Information, -1, 100));

                // GetObject only builds a proxy. The process listening on AmeliaIPCPort is first
                // contacted by the calls below.
                IImportMDBRemoteObject theRemoteObject = (IImportMDBRemoteObject)Activator.GetObject(
                              typeof(LANNOLOR.Amelia.DataModule.Interface.Services.IImportMDBRemoteObject),
                              "ipc://AmeliaIPCPort/ImportMDBRemoteObject");

                // A sink is needed because the remote object can call back only into a
                // MarshalByRefObject by reference, and this class is not one.
                EventSink theEventSink = null;
                if (statusEvent != null)
                {
                    theEventSink = new EventSink(statusEvent);
                    theRemoteObject.Status += theEventSink.StatusHandler;
                }

                // Blocks until the remote import finishes, and its bool becomes this method's
                // result.
                ok = theRemoteObject.ImportFromMDB(fileName, dataSource);

                // Detaching afterwards stops the remote object from calling a sink that this call
                // no longer uses.
                if (theEventSink != null)
                    theRemoteObject.Status -= theEventSink.StatusHandler;
            }
            return ok;
        }

        public event EventHandler<StatusInfoEventArgs> statusEvent;
        
        #endregion

        /// <summary>
        /// A new sink is created for each import. It holds statusEvent's handler list as it was at
        /// construction, so handlers added later are not called.
        /// </summary>
        public class EventSink : MarshalByRefObject
        {
            #region Fields

            private EventHandler<StatusInfoEventArgs> _statusHandler;
            #endregion
            #region Event(s)
            private event EventHandler<StatusInfoEventArgs> _statusEvent
            {
                // Lock-free add: the loop retries the combine until no other thread has replaced
                // _statusHandler between the read and the swap.
                add
                {
                    EventHandler<StatusInfoEventArgs> statusEvent;
                    EventHandler<StatusInfoEventArgs> compareStatusEvent = _statusHandler;
                    do
                    {
                        statusEvent = compareStatusEvent;
                        EventHandler<StatusInfoEventArgs> combinedEvent = (EventHandler<StatusInfoEventArgs>)Delegate.Combine(statusEvent, value);
                        compareStatusEvent = Interlocked.CompareExchange(ref _statusHandler, combinedEvent, statusEvent);
                    }
                    while (compareStatusEvent != statusEvent);
                }
                // Same retry loop, removing the handler instead of combining it.
                remove
                {
                    EventHandler<StatusInfoEventArgs> statusEvent;
                    EventHandler<StatusInfoEventArgs> compareStatusEvent = _statusHandler;
                    do
                    {
                        statusEvent = compareStatusEvent;
                        EventHandler<StatusInfoEventArgs> removedEvent = (EventHandler<StatusInfoEventArgs>)Delegate.Remove(statusEvent, value);
                        compareStatusEvent = Interlocked.CompareExchange(ref _statusHandler, removedEvent, statusEvent);
                    }
                    while (compareStatusEvent != statusEvent);
                }
            }

            /// <summary>
            /// Creates a sink that relays status events to the given handler
            /// </summary>
            /// <param name="statusEvent"></param>
            public EventSink(EventHandler<StatusInfoEventArgs> statusEvent)
            {
                _statusHandler = statusEvent;
            }

            /// <summary>
            /// Initialize life time
            /// </summary>
            /// <returns></returns>
            public override Object InitializeLifetimeService()
            {
                // A 30-minute lease, renewed to 30 minutes on each call, keeps the sink reachable
                // for callbacks during long imports; the default lease is shorter.
                ILease lease = (ILease)base.InitializeLifetimeService();
                lease.InitialLeaseTime = TimeSpan.FromMinutes(30);
                lease.RenewOnCallTime = TimeSpan.FromMinutes(30);
                return lease;
            }

            #endregion

            #region Event Handler
            /// <summary>
            /// OneWay means the remote caller does not wait for this handler and receives no
            /// exception from it.
            /// </summary>
            [OneWay]
            public void StatusHandler(object sender, StatusInfoEventArgs e)
            {
                // Relay the event to the subscribers of the real object's event
                if (_statusHandler != null)
                {

                    // Runs the captured handlers in this process with the remote sender and
                    // arguments.
                    _statusHandler(sender, e);
                }
            }
            #endregion
        }
    }
}
