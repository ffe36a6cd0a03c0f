/*
 * Registers a server-side IFlog implementation under the name FLOGI and connects clients to it,
 * routing every call through the one static FlogConnector in sInstance. Registration gives the
 * shared Connector a stub factory plus the broker names. Connecting sends a fixed request, decodes
 * the returned proxy and checks the server's version string against CLIENT_VERSION. Overloads
 * without a host pass null, and those without brokers build a new InterfaceBrokers.
 */
namespace Ixvera.IFace.Flogi {
  using System;
  using System.Collections.Generic;
  using Ixvera.Proglibs.Dus;
  using Ixvera.Proglibs.Ipc2;

  public class FlogConnector : Connector {
    const string CLIENT_VERSION = "0.1.0";

    public static void RegisterServer(IFlog instance) {
      RegisterServer(instance, false);
    }

    public static void RegisterServer(IFlog instance, bool allowRemote) {
      RegisterServerUsingBrokers(instance, allowRemote, new InterfaceBrokers());
    }

    public static void RegisterServerUsingBrokers(IFlog instance, IInterfaceBrokers brokers) {
      RegisterServerUsingBrokers(instance, false, brokers);
    }

    public static void RegisterServerUsingBrokers(IFlog instance, bool allowRemote, IInterfaceBrokers brokers) {
      // Stored on the shared sInstance, so every registration made through this class sets the
      // same value.
      sInstance.SetProtocolChksum("C68E82BABA4438BFBC4C64C2ADF5ECBB");
      var __brokersUsed = new List<string>();
      __brokersUsed.Add("flogi");
      __brokersUsed.Add("printqualitysettings");
      // React to an incoming connection from a client
      sInstance.RegisterServerImpl(
        "FLOGI",
        allowRemote,
        typeof(IFlog),
        instance,
        (key, id, ch) => {
          // The factory passes the one registered instance each time it runs, so every stub it
          // makes serves the same IFlog.
          return brokers.Flogi.MakeFlogStub( key, id, ch, brokers, instance);
        },
        __brokersUsed);
    }

    public static void UnregisterServer() {
      sInstance.UnregisterServerImpl();
    }

    public static IFlog Connect() {
      return ConnectUsingBrokers(null, new InterfaceBrokers());
    }

    public static IFlog Connect(string host) {
      return ConnectUsingBrokers(host, new InterfaceBrokers());
    }

    public static IFlog ConnectUsingBrokers(IInterfaceBrokers brokers) {
      return ConnectUsingBrokers(null, brokers);
    }

    public static IFlog ConnectUsingBrokers(string host, IInterfaceBrokers brokers) {
      // These are the same two broker names the server side registers with.
      var __brokersUsed = new List<string>();
      __brokersUsed.Add("flogi");
      __brokersUsed.Add("printqualitysettings");
      ConnectionHandler connectionHandler = sInstance.ConnectImpl("FLOGI", host, __brokersUsed);

      // Nine bytes hold the request written next: a 4-byte int, a 1-byte byte and another 4-byte
      // int, all zero.
      ByteStream toSend = connectionHandler.Allocate(9);
      IntMarshaller.Encode(toSend.Writer, 0, connectionHandler);
      ByteMarshaller.Encode(toSend.Writer, 0, connectionHandler);
      IntMarshaller.Encode(toSend.Writer, 0, connectionHandler);
      // The reply is read in the order the server wrote it, first the proxy id and then the
      // version string, and the stream is freed only after both are decoded.
      ByteStream data = connectionHandler.Send(toSend, true);
      IFlog result = FlogMarshaller.Decode(data.Reader, connectionHandler, brokers);
      String serverVersion = StringMarshaller.Decode(data.Reader, connectionHandler);
      connectionHandler.Free(data);
      Dus.Assert(serverVersion == CLIENT_VERSION,
          "Server version differs from client version (" + serverVersion + " != " + CLIENT_VERSION + ")",
          "DUS",
          "C:\\agent01\\_work\\5\\b\\Release_x64\\interfaces\\InterMediates\\flogi.ifcodegen\\generated\\cs2\\flogi\\csharp2\\src\\IFlog.cs",
          137,
          "ConnectUsingBrokers");

      return result;
    }

    /// <summary>
    /// The argument must be the FlogProxy returned by Connect, since its connection handler is what
    /// goes to DisconnectImpl.
    /// </summary>
    public static void Disconnect(IFlog connectorProxy) {
      sInstance.DisconnectImpl((connectorProxy as FlogProxy).GetConnectionHandler());
    }

    static FlogConnector sInstance = new FlogConnector();
  }
}
