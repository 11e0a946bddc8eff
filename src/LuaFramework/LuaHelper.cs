/*
 * Returns the facade's NetworkManager by name, or null when none is registered.
 */
namespace LuaFramework
{
    public static class LuaHelper
    {
        public static NetworkManager GetNetManager()
        {
            return AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        }
    }
}
