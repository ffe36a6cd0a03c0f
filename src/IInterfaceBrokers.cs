/*
 * Adds a read-only Flogi broker to the members inherited from
 * Printqualitysettings.IInterfaceBrokers.
 */
namespace Ixvera.IFace.Flogi
{
    /// <summary>BEGIN=SHARED:INTERFACE_BROKERS:flogi</summary>
    public interface IInterfaceBrokers : Printqualitysettings.IInterfaceBrokers
    {
        InterfaceBroker Flogi { get; }
    }
    /// <summary>END=SHARED:INTERFACE_BROKERS:flogi</summary>
}
