/*
 * Drives the game from boot through login and checks what the init chain leaves behind: the login
 * flag, the starting money, which windows are shown and the server log. Each test boots and queues
 * server replies with TestGame.Reply before the action that sends the matching command, then waits
 * with TestGame.Run until a condition holds.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void Job03_LoadPlayerData_InitChainEndsInLogInSuccess()
    {
        TestGame.Boot();
        Assert.True(CommonData.bLogIn);
        Assert.Equal(5000, Singleton<PlayerHelper>.InStance().GetMoney());
        Assert.True(TestGame.UI.m_WorldMapWindow.activeSelf);
        Assert.False(TestGame.UI.m_StartWindow.activeSelf);
        // Each listed command must appear in the log as answered with err 2. Login still succeeds
        // above, so the chain goes on past these answers.
        foreach (int cmd in new[] { 6002, 6004, 6703, 6203, 6701, 7001, 6202, 6401, 6902, 6904, 6503, 7201, 6901 })
        {
            Assert.Contains("[server] cmd " + cmd + " -> err 2", TestGame.Log.ToString());
        }
    }

    [Fact]
    public void Job03_LoadPlayerData_RefusedSevenDayInfoStillEndsInLogInSuccess()
    {
        TestGame.Boot(login: false);
        // The third argument 1 makes the server refuse 6902, yet the chain must still reach 6901
        // and set bLogIn.
        TestGame.Reply(6902, "{}", 1);
        StartWindow start = null;
        TestGame.Run(() => (start = Scenes.ShownStartWindow()) != null);
        TestGame.Send(start.YouKeBtn, "OnClick");
        TestGame.Run(() => CommonData.bLogIn);
        Assert.Contains("[server] cmd 6901 -> err 2", TestGame.Log.ToString());
    }

    [Fact]
    public void Job03_PowerRecover_EachIntervalAddsTheGrantedPower()
    {
        TestGame.Boot();
        TestGame.Reply(6005, "{\"power\":3}");
        TestGame.Answered(6005);
        // The request is sent only once the recover time has passed. It carried power 50 and the
        // reply grants 3, so the player ends at 53.
        Assert.True(Time.time >= Common.nPowerRecoverTime);
        Assert.Contains("\"power\":50,\"op\":6005", TestGame.Log.ToString());
        Assert.Equal(53, Singleton<PlayerHelper>.InStance().GetPower());
    }
}
