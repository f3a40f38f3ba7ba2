using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The game keeps static state, as Unity scripts do: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++) Engine.Frame(1f / 60f);
    }

    [Fact]
    public void LoadingFillsItsSliderThenLoadsTheMenu()
    {
        Slider slider = null;
        SceneManager.builders[0] = () =>
        {
            var screen = new GameObject("loading").AddComponent<loading>();
            slider = screen.myslider = new GameObject("slider").AddComponent<Slider>();
            screen.mytext = new GameObject("percent").AddComponent<Text>();
        };
        SceneManager.builders[1] = () => new GameObject("menu");
        Engine.Load(0);
        Wait(10);
        Assert.Equal(0, Application.loadedLevel);
        Wait(0.5f);
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(slider);
    }
}
