/*
 * Test doubles and call data for exercising the flog interfaces through the IPC layer. Recorder is
 * a dispatch proxy that logs every call under a lock and, once a callback is registered on it,
 * replays each other call on that callback. Calls.Log builds one call per IFlog Log method with
 * distinct argument values, and Calls.Make replays such a list on any target by reflection.
 * TestBroker exposes the connection handler and callback stub id its proxies were made with. With
 * ServerVersion set, it swaps in a stub that only answers with that version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Ixvera.IFace.Flogi;
using Ixvera.Proglibs.Ipc2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Flogi.Tests
{
    /// <summary>
    /// An IFlog or IFlogCallback that records every call as { name, arguments... }. As an IFlog it
    /// keeps the callback it is given and hands each log call on to it before it returns.
    /// </summary>
    public class Recorder : DispatchProxy
    {
        /// <summary>
        /// Each entry is the method name followed by the call's arguments; the list is locked on
        /// itself for every add and read.
        /// </summary>
        readonly List<object[]> mCalls = new List<object[]>();

        public IFlogCallback Callback { get; private set; }

        public List<object[]> Calls
        {
            // Returns a copy taken under the lock, so a caller can enumerate it while further
            // calls are being added.
            get { lock (mCalls) { return mCalls.ToList(); } }
        }

        public static T Create<T>(out Recorder recorder) where T : class
        {
            T instance = DispatchProxy.Create<T, Recorder>();
            // DispatchProxy.Create returns an instance of a generated type derived from Recorder,
            // so the cast through object reaches the recorder behind the same instance.
            recorder = (Recorder) (object) instance;
            return instance;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            lock (mCalls)
            {
                mCalls.Add(args.Prepend(method.Name).ToArray());
            }
            if (method.Name == nameof(IFlog.RegisterCallback))
            {
                Callback = (IFlogCallback) args[0];
            }
            else if (method.Name == nameof(IFlog.UnregisterCallback))
            {
                Callback = null;
            }
            else if (Callback != null)
            {
                // A call named LogX goes to IFlogCallback.CallbackLogX with the same arguments, so
                // each forwarded name needs a matching Callback-prefixed method on the callback
                // interface.
                typeof(IFlogCallback).GetMethod("Callback" + method.Name).Invoke(Callback, args);
            }
            return null;
        }
    }

    public static class Calls
    {
        /// <summary>
        /// Every IFlog.Log* call as { name, arguments... }, each argument a value of its own.
        /// </summary>
        public static List<object[]> Log()
        {
            int n = 0;
            // n is shared across all methods and parameters, so every argument value in the list
            // differs from every other.
            return typeof(IFlog).GetMethods().Where(m => m.Name.StartsWith("Log"))
                .Select(m => m.GetParameters().Select(p => Value(p.ParameterType, ++n)).Prepend(m.Name).ToArray())
                .ToList();
        }

        public static void Make(object target, Type type, List<object[]> calls)
        {
            foreach (object[] call in calls)
            {
                type.GetMethod((string) call[0]).Invoke(target, call.Skip(1).ToArray());
            }
        }

        static object Value(Type type, int n)
        {
            // Strings carry a non-ASCII character, ints are negative and longs exceed the int
            // range, so a marshaller limited to ASCII, unsigned or 32-bit values would not
            // round-trip them.
            if (type == typeof(string)) return "é" + n;
            if (type == typeof(int)) return -1001 * n;
            if (type == typeof(long)) return 10000000000L * n;
            // Any other type is taken as an enum, and the index 1 + n % (Length - 1) never picks
            // the first value; e.g. with 4 values and n = 5 it is 1 + 5 % 3 = 3.
            Array values = Enum.GetValues(type);
            return values.GetValue(1 + n % (values.Length - 1));
        }
    }

    /// <summary>
    /// A broker that serves as its own IInterfaceBrokers. It keeps the handler its proxies are made
    /// on, and with ServerVersion set its root stubs answer connect with that version.
    /// </summary>
    public class TestBroker : InterfaceBroker, IInterfaceBrokers
    {
        public InterfaceBroker Flogi => this;
        public string ServerVersion { get; set; }
        public ConnectionHandler Handler { get; private set; }
        public int CallbackStubId { get; private set; }

        public override IStub MakeFlogStub(object key, int id, ConnectionHandler ch, IInterfaceBrokers brokers, IFlog instance)
        {
            // With a version set, root stubs are replaced by one that answers every request with
            // that version instead of serving the instance.
            return ServerVersion == null ? base.MakeFlogStub(key, id, ch, brokers, instance) : new VersionStub(key, id, ServerVersion);
        }

        public override IProxy MakeFlogProxy(int id, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            // Kept so a test can reach the connection the proxy talks over.
            Handler = ch;
            return base.MakeFlogProxy(id, ch, brokers);
        }

        public override IProxy MakeFlogCallbackProxy(int id, ConnectionHandler ch, IInterfaceBrokers brokers)
        {
            Handler = ch;
            // The id the callback proxy was created with, kept for tests that address the callback
            // stub.
            CallbackStubId = id;
            return base.MakeFlogCallbackProxy(id, ch, brokers);
        }

        class VersionStub : IStub
        {
            readonly string mVersion;

            public VersionStub(object key, int id, string version)
            {
                Key = key;
                Id = id;
                mVersion = version;
            }

            public int Id { get; }
            public object Key { get; }

            public ByteStream Receive(ByteStream data, ConnectionHandler ch)
            {
                // The request data is ignored; the reply holds this stub's id followed by the
                // fixed version string.
                ByteStream reply = ch.Allocate(0);
                IntMarshaller.Encode(reply.Writer, Id, ch);
                StringMarshaller.Encode(reply.Writer, mVersion, ch);
                return reply;
            }

            public void IncreaseReferenceCount()
            {
            }

            public int DecreaseReferenceCount(int amount)
            {
                // Reports one reference left whatever the amount.
                return 1;
            }
        }
    }
}
