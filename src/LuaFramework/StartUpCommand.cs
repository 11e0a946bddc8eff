using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// On start-up, adds the managers that the game needs to "GameXyFarmManager".
    /// </summary>
    public class StartUpCommand : ControllerCommand
    {
        public override void Execute(IMessage message)
        {
            AppFacade.Instance.AddManager<LuaManager>("LuaManager");
            AppFacade.Instance.AddManager<NetworkManager>("NetworkManager");
            AppFacade.Instance.AddManager<SDKManager>("SDKManager");
            AppFacade.Instance.AddManager<GameXyFarmManager>("GameXyFarmManager");
        }
    }
}
