/*
 * Checks that a restarted game logs the start event, plays BGM0 and opens the cars view with
 * starting stats, then that typed buttons leave and re-enter that view.
 */
using Xunit;

public class StartTest : GameTest
{
    [Fact]
    public void StartsInTheGarageThenGoesToTheMenuAndBack()
    {
        string start = Restart();
        Assert.Contains("analytics: event StartGame", start);
        Assert.Contains("music: BGM0", start);
        Assert.Contains("[CarsView]", start);
        Assert.DoesNotContain("[MenuView]", start);
        Assert.Equal("150", Text("txtMaxSpeed"));
        Assert.Equal("3000", Text("txtPlayerCoins"));

        Assert.DoesNotContain("[CarsView]", Type("btnBack"));
        Assert.Equal("3", Text("txtPlayerTickets"));
        Assert.Contains("[CarsView]", Type("btnNext"));
        // An unknown button name is expected to be reported in the returned output.
        Assert.Contains("no active button btnNope", Type("btnNope"));
    }
}
