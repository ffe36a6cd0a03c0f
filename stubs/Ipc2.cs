// Stand-in for the Ixvera.Proglibs.Ipc2 runtime, which is outside code and not in this repository:
// a small working IPC runtime over TCP, with only the members that Flogi calls.
//
// On connecting, a client sends the interface name and its broker list; the server answers with an
// empty string to accept or with the reason it refuses. After that each side sends frames of
// [int payload length][byte kind][int call id][payload]. A request's payload is
// [stub id][module byte][function id][arguments]; the answer is a reply frame with the stream the
// stub returned, or an error frame with the message of what the stub threw.
namespace Ixvera.Proglibs.Ipc2
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;

    public class ByteStream
    {
        internal ByteStream(MemoryStream stream)
        {
            Stream = stream;
            Reader = new BinaryReader(stream);
            Writer = new BinaryWriter(stream);
        }

        internal MemoryStream Stream { get; }
        public BinaryReader Reader { get; }
        public BinaryWriter Writer { get; }
    }

    public interface IProxy
    {
        int StubId { get; }
        void ReleaseReferences();
        void IncreaseReferenceCount();
    }

    public interface IStub
    {
        int Id { get; }
        object Key { get; }
        ByteStream Receive(ByteStream data, ConnectionHandler ch);
        void IncreaseReferenceCount();
        int DecreaseReferenceCount(int amount);
    }

    /// <summary>
    /// One end of a connection. A reader thread takes every frame; each request is served on a
    /// thread of its own, so requests keep being served while a Send of this side waits.
    /// </summary>
    public class ConnectionHandler
    {
        const byte REQUEST = 0;
        const byte REPLY = 1;
        const byte ERROR = 2;

        readonly TcpClient mClient;
        readonly NetworkStream mStream;
        readonly List<string> mBrokers;
        readonly Dictionary<int, TaskCompletionSource<byte[]>> mPending = new Dictionary<int, TaskCompletionSource<byte[]>>();
        readonly Dictionary<int, (IStub Stub, Type Type)> mStubs = new Dictionary<int, (IStub Stub, Type Type)>();
        readonly Dictionary<int, IProxy> mProxies = new Dictionary<int, IProxy>();
        int mNextStubId = 1;
        int mNextCallId;
        volatile bool mConnected = true;

        internal ConnectionHandler(TcpClient client, bool isServer, List<string> brokers)
        {
            mClient = client;
            mClient.NoDelay = true;
            mStream = client.GetStream();
            IsServer = isServer;
            mBrokers = brokers;
        }

        public bool IsServer { get; }

        public bool IsConnected
        {
            get { return mConnected; }
        }

        public byte GetModuleId(string broker)
        {
            return (byte) mBrokers.IndexOf(broker);
        }

        public ByteStream Allocate(int size)
        {
            return new ByteStream(new MemoryStream(size));
        }

        public void Free(ByteStream stream)
        {
            stream.Stream.Dispose();
        }

        /// <summary>
        /// Sends a request; when waitForReply is set, blocks until its reply arrives and returns it
        /// ready to read. Throws when the other side answers with an error or the connection closes.
        /// </summary>
        public ByteStream Send(ByteStream request, bool waitForReply)
        {
            var reply = new TaskCompletionSource<byte[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            int callId = Interlocked.Increment(ref mNextCallId);
            lock (mPending)
            {
                if (!mConnected)
                {
                    throw new IOException("Connection is closed");
                }
                if (waitForReply)
                {
                    mPending[callId] = reply;
                }
            }
            Write(REQUEST, callId, request.Stream.ToArray());
            if (!waitForReply)
            {
                return null;
            }
            return new ByteStream(new MemoryStream(reply.Task.GetAwaiter().GetResult()));
        }

        public IStub GetOrCreateStub(object key, Type type, Func<object, int, ConnectionHandler, IStub> factory)
        {
            lock (mStubs)
            {
                foreach (var entry in mStubs.Values)
                {
                    if (ReferenceEquals(entry.Stub.Key, key) && entry.Type == type)
                    {
                        entry.Stub.IncreaseReferenceCount();
                        return entry.Stub;
                    }
                }
                IStub stub = factory(key, mNextStubId++, this);
                mStubs[stub.Id] = (stub, type);
                return stub;
            }
        }

        public IStub GetStub(int id)
        {
            lock (mStubs)
            {
                if (!mStubs.TryGetValue(id, out var entry))
                {
                    throw new InvalidOperationException("No stub with id " + id);
                }
                return entry.Stub;
            }
        }

        public void DecreaseStubReferenceCount(IStub stub, int amount, Type type)
        {
            lock (mStubs)
            {
                if (stub.DecreaseReferenceCount(amount) == 0)
                {
                    mStubs.Remove(stub.Id);
                }
            }
        }

        public IProxy GetOrCreateProxy(int stubId, Func<int, ConnectionHandler, IProxy> factory)
        {
            lock (mProxies)
            {
                if (mProxies.TryGetValue(stubId, out IProxy proxy))
                {
                    proxy.IncreaseReferenceCount();
                    return proxy;
                }
                proxy = factory(stubId, this);
                mProxies[stubId] = proxy;
                return proxy;
            }
        }

        public void RemoveProxy(int stubId)
        {
            lock (mProxies)
            {
                mProxies.Remove(stubId);
            }
        }

        internal void AddStub(IStub stub, Type type)
        {
            lock (mStubs)
            {
                mStubs[stub.Id] = (stub, type);
            }
        }

        internal void Start()
        {
            new Thread(ReadFrames) { IsBackground = true }.Start();
        }

        internal void Close()
        {
            List<TaskCompletionSource<byte[]>> waiting;
            lock (mPending)
            {
                mConnected = false;
                waiting = mPending.Values.ToList();
                mPending.Clear();
            }
            lock (mStream)
            {
                mClient.Close();
            }
            foreach (var reply in waiting)
            {
                reply.TrySetException(new IOException("Connection closed before the reply arrived"));
            }
        }

        void ReadFrames()
        {
            try
            {
                var reader = new BinaryReader(mStream);
                while (true)
                {
                    int length = reader.ReadInt32();
                    byte kind = reader.ReadByte();
                    int callId = reader.ReadInt32();
                    byte[] payload = reader.ReadBytes(length);
                    if (payload.Length < length)
                    {
                        throw new EndOfStreamException();
                    }
                    if (kind == REQUEST)
                    {
                        new Thread(() => Serve(callId, payload)) { IsBackground = true }.Start();
                        continue;
                    }
                    TaskCompletionSource<byte[]> reply;
                    lock (mPending)
                    {
                        mPending.Remove(callId, out reply);
                    }
                    if (kind == REPLY)
                    {
                        reply?.TrySetResult(payload);
                    }
                    else
                    {
                        reply?.TrySetException(new InvalidOperationException(Encoding.UTF8.GetString(payload)));
                    }
                }
            }
            catch (Exception)
            {
                // The other side closed the connection or sent what cannot be read.
            }
            finally
            {
                Close();
            }
        }

        void Serve(int callId, byte[] payload)
        {
            byte kind = REPLY;
            byte[] answer;
            try
            {
                var data = new ByteStream(new MemoryStream(payload));
                IStub stub = GetStub(IntMarshaller.Decode(data.Reader, this));
                answer = stub.Receive(data, this).Stream.ToArray();
            }
            catch (Exception e)
            {
                kind = ERROR;
                answer = Encoding.UTF8.GetBytes(e.Message);
            }
            try
            {
                Write(kind, callId, answer);
            }
            catch (Exception)
            {
                // The caller is gone; there is nobody to answer.
            }
        }

        void Write(byte kind, int callId, byte[] payload)
        {
            var frame = new MemoryStream(payload.Length + 9);
            var writer = new BinaryWriter(frame);
            writer.Write(payload.Length);
            writer.Write(kind);
            writer.Write(callId);
            writer.Write(payload);
            lock (mStream)
            {
                if (!mConnected)
                {
                    throw new IOException("Connection is closed");
                }
                mStream.Write(frame.GetBuffer(), 0, (int) frame.Length);
            }
        }
    }

    /// <summary>
    /// Serves one registered interface on a TCP port, and makes client connections to it. The port
    /// is the one the environment variable IPC2_PORT names, else DEFAULT_PORT.
    /// </summary>
    public class Connector
    {
        const int DEFAULT_PORT = 47100;

        TcpListener mListener;
        readonly List<ConnectionHandler> mConnections = new List<ConnectionHandler>();

        protected string ProtocolChksum { get; private set; }

        static int Port
        {
            get { return int.TryParse(Environment.GetEnvironmentVariable("IPC2_PORT"), out int port) ? port : DEFAULT_PORT; }
        }

        protected void SetProtocolChksum(string chksum)
        {
            ProtocolChksum = chksum;
        }

        /// <summary>
        /// Listens on 127.0.0.1, or on every address when allowRemote is set. Each accepted
        /// connection that asks for this name and broker list gets its own root stub, id 0, made by
        /// the factory and keyed by the instance.
        /// </summary>
        protected void RegisterServerImpl(string name, bool allowRemote, Type type, object instance,
            Func<object, int, ConnectionHandler, IStub> factory, List<string> brokers)
        {
            var listener = new TcpListener(allowRemote ? IPAddress.Any : IPAddress.Loopback, Port);
            listener.Start();
            mListener = listener;
            new Thread(() => {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        Task.Run(() => Welcome(listener, client, name, type, instance, factory, brokers));
                    }
                }
                catch (Exception)
                {
                    // The listener was stopped.
                }
            }) { IsBackground = true }.Start();
        }

        protected void UnregisterServerImpl()
        {
            mListener?.Stop();
            lock (mConnections)
            {
                mListener = null;
                foreach (ConnectionHandler connection in mConnections)
                {
                    connection.Close();
                }
                mConnections.Clear();
            }
        }

        /// <summary>
        /// Connects to host (null: this machine) and returns the client's end of the connection.
        /// Throws when no server answers or the server serves another name or broker list.
        /// </summary>
        protected ConnectionHandler ConnectImpl(string name, string host, List<string> brokers)
        {
            var client = new TcpClient();
            try
            {
                if (host == null)
                {
                    client.Connect(IPAddress.Loopback, Port);
                }
                else
                {
                    client.Connect(host, Port);
                }
                client.ReceiveTimeout = 10000;
                var writer = new BinaryWriter(client.GetStream());
                writer.Write(name);
                writer.Write(brokers.Count);
                brokers.ForEach(writer.Write);
                string refusal = new BinaryReader(client.GetStream()).ReadString();
                if (refusal.Length > 0)
                {
                    throw new IOException(refusal);
                }
                client.ReceiveTimeout = 0;
            }
            catch (Exception)
            {
                client.Close();
                throw;
            }
            var handler = new ConnectionHandler(client, false, brokers);
            handler.Start();
            return handler;
        }

        protected void DisconnectImpl(ConnectionHandler handler)
        {
            handler.Close();
        }

        void Welcome(TcpListener listener, TcpClient client, string name, Type type, object instance,
            Func<object, int, ConnectionHandler, IStub> factory, List<string> brokers)
        {
            try
            {
                var reader = new BinaryReader(client.GetStream());
                string askedName = reader.ReadString();
                var askedBrokers = new List<string>();
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    askedBrokers.Add(reader.ReadString());
                }
                bool fits = askedName == name && askedBrokers.SequenceEqual(brokers);
                new BinaryWriter(client.GetStream()).Write(fits ? "" :
                    "Server serves " + name + " with brokers " + string.Join(",", brokers) +
                    ", not " + askedName + " with " + string.Join(",", askedBrokers));
                if (!fits)
                {
                    client.Close();
                    return;
                }
                var handler = new ConnectionHandler(client, true, brokers);
                handler.AddStub(factory(instance, 0, handler), type);
                lock (mConnections)
                {
                    if (mListener != listener)
                    {
                        client.Close();
                        return;
                    }
                    mConnections.Add(handler);
                }
                handler.Start();
            }
            catch (Exception)
            {
                client.Close();
            }
        }
    }
}
