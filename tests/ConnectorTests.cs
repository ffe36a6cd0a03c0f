/*
 * Checks when a FlogConnector server can be reached, what fails with no server, after Disconnect
 * and after UnregisterServer, and how a version mismatch and an unknown call are refused. Every
 * registration is undone in a finally block, because all tests share one port.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Ixvera.IFace.Flogi;
using Ixvera.Proglibs.Ipc2;
using Xunit;

namespace Flogi.Tests
{
    public class ConnectorTests
    {
        [Fact]
        public void RegisteredServerIsReachableOnLoopbackUntilUnregistered()
        {
            IFlog server = Recorder.Create<IFlog>(out Recorder recorder);
            // Nothing listens yet, so the TCP connect itself is refused.
            Assert.ThrowsAny<SocketException>(() => FlogConnector.Connect());
            FlogConnector.RegisterServer(server);
            IFlog flog;
            try
            {
                // The first registration already holds the port, so a second listener cannot start
                // on it.
                Assert.ThrowsAny<SocketException>(() => FlogConnector.RegisterServer(server));
                Assert.ThrowsAny<SocketException>(() => FlogConnector.Connect("127.0.0.2"));
                flog = FlogConnector.Connect();
                flog.LogSheetInfo("job.pdf", 1, 2, 3, 4, 5, 6, "session", "done");
                FlogConnector.Disconnect(flog);
                // Disconnect marks the client's end closed, so Send throws IOException before
                // writing anything.
                Assert.Throws<IOException>(() => flog.LogRipVendorId("after disconnect"));
                flog = FlogConnector.Connect("localhost");
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
            // UnregisterServer closes every server-side connection, which ends this client's
            // connection too.
            Assert.Throws<IOException>(() => flog.LogRipVendorId("after unregister"));
            Assert.ThrowsAny<SocketException>(() => FlogConnector.Connect());
            // None of the calls made after the disconnect or the unregister reached the server.
            Assert.Equal(new object[] { "LogSheetInfo", "job.pdf", 1, 2, 3, 4, 5, 6, "session", "done" }, Assert.Single(recorder.Calls));

            FlogConnector.RegisterServer(server, true);
            try
            {
                FlogConnector.Disconnect(FlogConnector.Connect("127.0.0.2"));
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
        }

        [Fact]
        public void ExampleClientWithNoServerEndsWithAnErrorLine()
        {
            TextWriter standardError = Console.Error;
            var error = new StringWriter();
            Console.SetError(error);
            try
            {
                // Connect throws inside Main, and its outer catch writes "error: " and the message
                // to Console.Error and returns 1.
                Assert.Equal(1, Flogi.Example.Program.Main(new[] { "client" }));
            }
            finally
            {
                Console.SetError(standardError);
            }
            Assert.StartsWith("error: ", error.ToString());
        }

        [Fact]
        public void OverriddenBrokersAreUsedAndAnotherServerVersionIsRefused()
        {
            var clientBrokers = new TestBroker();
            FlogConnector.RegisterServerUsingBrokers(Recorder.Create<IFlog>(out _), new TestBroker { ServerVersion = "9.9.9" });
            try
            {
                var e = Assert.Throws<InvalidOperationException>(() => FlogConnector.ConnectUsingBrokers(clientBrokers));
                Assert.Contains("(9.9.9 != 0.1.0)", e.Message);
                // The client broker already holds a handler, so the mismatch is reported after a
                // connection was made, not at the TCP level.
                Assert.NotNull(clientBrokers.Handler);
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
        }

        [Fact]
        public void UnknownFunctionIdComesBackAsAnErrorOnEitherSide()
        {
            var serverBrokers = new TestBroker();
            var clientBrokers = new TestBroker();
            FlogConnector.RegisterServerUsingBrokers(Recorder.Create<IFlog>(out _), serverBrokers);
            try
            {
                IFlog flog = FlogConnector.ConnectUsingBrokers(clientBrokers);
                flog.RegisterCallback(Recorder.Create<IFlogCallback>(out _));
                // The same bad request goes both ways: from the client to the server's root stub,
                // id 0, and from the server to the client's callback stub.
                foreach (var (handler, stubId) in new[] { (clientBrokers.Handler, 0), (serverBrokers.Handler, serverBrokers.CallbackStubId) })
                {
                    // Nine bytes is the whole payload: a 4-byte stub id, a 1-byte module id and a
                    // 4-byte function id, with no arguments.
                    ByteStream request = handler.Allocate(9);
                    IntMarshaller.Encode(request.Writer, stubId, handler);
                    ByteMarshaller.Encode(request.Writer, 0, handler);
                    IntMarshaller.Encode(request.Writer, 999, handler);
                    // Serve on the receiving side answers what the stub throws with an error
                    // frame, and Send turns its text into this exception.
                    var e = Assert.Throws<InvalidOperationException>(() => handler.Send(request, true));
                    Assert.Equal("Unsupported method: 999", e.Message);
                }
            }
            finally
            {
                FlogConnector.UnregisterServer();
            }
        }
    }
}
