/*
 * Default broker set for both interfaces, holding one InterfaceBroker created in the constructor.
 */
namespace Ixvera.IFace.Flogi {
  public class InterfaceBrokers : IInterfaceBrokers, Ixvera.IFace.Printqualitysettings.IInterfaceBrokers {
    public InterfaceBrokers() {
      Flogi = new InterfaceBroker();
    }

    public InterfaceBroker Flogi {
      get;
    }
  }
}
