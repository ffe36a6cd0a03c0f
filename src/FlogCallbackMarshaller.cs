namespace Ixvera.IFace.Flogi {
  public static class FlogCallbackMarshaller {
    public static int SizeOf(IFlogCallback value) {
      return 4;
    }

    public static void Encode(
        System.IO.BinaryWriter toSend,
        IFlogCallback callback,
        Ixvera.Proglibs.Ipc2.ConnectionHandler ch,
        IInterfaceBrokers brokers) {
      // The callback object lives on the client, so the sides are those of FlogMarshaller
      // mirrored: a server sends the stub id its proxy already points to, while a client creates or
      // reuses a stub for its own callback and sends that stub's id.
      if (ch.IsServer) {
        Ixvera.Proglibs.Ipc2.IProxy proxy = callback as Ixvera.Proglibs.Ipc2.IProxy;
        toSend.Write(proxy.StubId);
      } else {
        Ixvera.Proglibs.Ipc2.IStub stub = ch.GetOrCreateStub(
            callback,
            typeof(IFlogCallback),
            (key, id, handler) => {
              return brokers.Flogi.MakeFlogCallbackStub(key, id, handler, brokers, callback);
            });
        toSend.Write(stub.Id);
      }
    }

    public static IFlogCallback Decode(System.IO.BinaryReader data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch,
        IInterfaceBrokers brokers) {
      IFlogCallback callback = null;
      int theId = data.ReadInt32();
      // On a server the id names a stub on the client, so a proxy is looked up or made; on a client
      // it names one of its own stubs, whose instance is returned.
      if (ch.IsServer) {
        callback = ch.GetOrCreateProxy(theId, (stubId, handler) => {
                 return brokers.Flogi.MakeFlogCallbackProxy(stubId, handler, brokers);
               }) as IFlogCallback;
      } else {
        Ixvera.Proglibs.Ipc2.IStub theStub = ch.GetStub(theId);
        callback = brokers.Flogi.GetFlogCallbackInstance(theStub);
      }

      return callback;
    }
  }
}
