using com.rensavel.wlzgchild;
using Player;
using Xunit;

public class StartTests
{
    [Fact]
    public void BackKeyWithNothingToCloseTellsTheHost()
    {
        MainScene.Boot("");
        Assert.Contains("StartPage", Commands.Show("Canvas"));

        Commands.Run("key escape");

        Assert.Equal(1, WlzgTool.BackPresses);
    }
}
