/*
 * Turns IFlog references into 4-byte ids on the wire and back again. A client writes its proxy's
 * StubId and turns a received id into a proxy. A server writes the id of a stub it finds or
 * creates for the object, and turns a received id back into that stub's IFlog instance.
 */
namespace Ixvera.IFace.Flogi {
  public static class FlogMarshaller {
    /// <summary>
    /// Matches the single Int32 that Encode writes and Decode reads.
    /// </summary>
    public static int SizeOf(IFlog value) {
      return 4;
    }

    public static void Encode(
        System.IO.BinaryWriter toSend,
        IFlog flog,
        Ixvera.Proglibs.Ipc2.ConnectionHandler ch,
        IInterfaceBrokers brokers) {
      if (!ch.IsServer) {
        Ixvera.Proglibs.Ipc2.IProxy proxy = flog as Ixvera.Proglibs.Ipc2.IProxy;
        toSend.Write(proxy.StubId);
      } else {
        Ixvera.Proglibs.Ipc2.IStub stub = ch.GetOrCreateStub(
            flog,
            typeof(IFlog),
            (key, id, handler) => {
              return brokers.Flogi.MakeFlogStub(key, id, handler, brokers, flog);
            });
        toSend.Write(stub.Id);
      }
    }

    public static IFlog Decode(System.IO.BinaryReader data, Ixvera.Proglibs.Ipc2.ConnectionHandler ch,
        IInterfaceBrokers brokers) {
      IFlog flog = null;
      int theId = data.ReadInt32();
      if (!ch.IsServer) {
        flog = ch.GetOrCreateProxy(theId, (stubId, handler) => {
                 return brokers.Flogi.MakeFlogProxy(stubId, handler, brokers);
               }) as IFlog;
      } else {
        Ixvera.Proglibs.Ipc2.IStub theStub = ch.GetStub(theId);
        flog = brokers.Flogi.GetFlogInstance(theStub);
      }

      return flog;
    }
  }
}
