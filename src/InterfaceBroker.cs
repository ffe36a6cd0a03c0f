/*
 * Default factories that the connector and marshaller reach through brokers.Flogi. They build
 * proxies and stubs for IFlog and IFlogCallback and return the implementation held behind a stub.
 * Every method is virtual, so a subclass can substitute its own proxy or stub types.
 */
namespace Ixvera.IFace.Flogi {
  public class InterfaceBroker {
    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeFlogProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers) {
      return new FlogProxy(id, ch, brokers);
    }
    public virtual Ixvera.Proglibs.Ipc2.IStub MakeFlogStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IFlog instance) {
      return new FlogStub(key, id, ch, brokers, instance);
    }
    /// <summary>
    /// The stub must be a FlogStub, such as MakeFlogStub returns, for the cast to reach its
    /// Instance.
    /// </summary>
    public virtual IFlog GetFlogInstance(Ixvera.Proglibs.Ipc2.IStub stub) {
      return (stub as FlogStub).Instance;
    }
    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeFlogCallbackProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers) {
      return new FlogCallbackProxy(id, ch, brokers);
    }
    public virtual Ixvera.Proglibs.Ipc2.IStub MakeFlogCallbackStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IFlogCallback instance) {
      return new FlogCallbackStub(key, id, ch, brokers, instance);
    }
    public virtual IFlogCallback GetFlogCallbackInstance(Ixvera.Proglibs.Ipc2.IStub stub) {
      return (stub as FlogCallbackStub).Instance;
    }
  }
}
