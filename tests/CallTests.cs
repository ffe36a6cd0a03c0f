/*
 * Each test registers a recording IFlog as the server, connects a client, makes calls and compares
 * what the recorders saw. The finally block unregisters the server so the shared port is free for
 * the next test. A recorded call is the method name followed by its arguments.
 */
using System;
using System.Linq;
using Ixvera.IFace.Flogi;
using Ixvera.Proglibs.Ipc2;
using Xunit;

namespace Flogi.Tests
{
    public class CallTests
    {
        [Fact]
        public void EveryLogCallArrivesUnchangedAndInOrder()
        {
            IFlog server = Recorder.Create<IFlog>(out Recorder recorder);
            var calls = Calls.Log();
            // Fails before any call is made if Calls.Log no longer yields 32 calls.
            Assert.Equal(32, calls.Count);
            FlogConnector.RegisterServer(server);
            try
            {
                IFlog flog = FlogConnector.Connect();
                Calls.Make(flog, typeof(IFlog), calls);
                FlogConnector.Disconnect(flog);
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
            // Checked only after Disconnect and UnregisterServer; sequence equality covers both
            // the arguments and their order.
            Assert.Equal(calls, recorder.Calls);
        }

        [Fact]
        public void ServerCallsBackIntoTheClientWhileItWaitsInItsLogCalls()
        {
            IFlog server = Recorder.Create<IFlog>(out Recorder serverSide);
            IFlogCallback callback = Recorder.Create<IFlogCallback>(out Recorder clientSide);
            var calls = Calls.Log();
            FlogConnector.RegisterServer(server);
            try
            {
                IFlog flog = FlogConnector.Connect();
                // The connection serves each incoming request on its own thread, so the server's
                // callbacks can run while the client still waits in its log call.
                flog.RegisterCallback(callback);
                Calls.Make(flog, typeof(IFlog), calls);
                flog.UnregisterCallback();
                FlogConnector.Disconnect(flog);
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
            // Each call must come back in callback form and in the same order: ["LogRipVendorId",
            // "x"] arrives as ["CallbackLogRipVendorId", "x"].
            Assert.Equal(calls.Select(c => c.Skip(1).Prepend("Callback" + c[0]).ToArray()), clientSide.Calls);
            Assert.Equal("UnregisterCallback", serverSide.Calls.Last()[0]);
        }

        [Fact]
        public void ReleaseDropsTheStubByTheWholeCountAndOverReleaseTripsTheAssert()
        {
            IFlog server = Recorder.Create<IFlog>(out Recorder serverSide);
            IFlogCallback callback = Recorder.Create<IFlogCallback>(out Recorder clientSide);
            FlogConnector.RegisterServer(server);
            try
            {
                IFlog flog = FlogConnector.Connect();
                // The second registration reuses the first stub, which GetOrCreateStub matches by
                // key and type, and only raises its count.
                flog.RegisterCallback(callback);
                flog.RegisterCallback(callback);
                IFlogCallback remote = serverSide.Callback;
                remote.CallbackLogRipVendorId("kept");
                ((IProxy) remote).ReleaseReferences();
                Assert.Throws<InvalidOperationException>(() => remote.CallbackLogRipVendorId("released"));
                Assert.Equal(new object[] { "CallbackLogRipVendorId", "kept" }, Assert.Single(clientSide.Calls));

                var proxy = (IProxy) flog;
                proxy.IncreaseReferenceCount();
                proxy.IncreaseReferenceCount();
                // Releasing after two extra increments must take the count below zero, and that
                // failed Dus assertion surfaces as InvalidOperationException.
                var e = Assert.Throws<InvalidOperationException>(() => proxy.ReleaseReferences());
                Assert.Contains("Negative reference count", e.Message);
                FlogConnector.Disconnect(flog);
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
        }
    }
}
