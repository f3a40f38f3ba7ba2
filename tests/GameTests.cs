using UnityEngine;
using Xunit;

// The game keeps static state, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    [Fact]
    public void LoadingFillsItsSliderThenLoadsTheMenu()
    {
        Program.Load(0);
        Program.Do("wait 1");
        Assert.Equal(9.6f, GameObject.Find("slider").GetComponent<UnityEngine.UI.Slider>().value, 3);
        Assert.Equal("9%", Text("percent"));
        Program.Do("wait 9");
        Assert.Equal(0, Application.loadedLevel);
        Program.Do("wait 0.5");
        Assert.Equal(1, Application.loadedLevel);
    }
}
