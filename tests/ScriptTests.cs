/*
 * Drives each game script through a Host, one command line at a time, and checks the records the
 * engine stubs keep: loaded level, volume, quality level, opened address, quit flag, clips played,
 * and what the last GUI pass drew. Those records are static and outlive a test, so the
 * constructor, which xUnit runs for every test, puts the level, quit flag, volume and quality
 * level back first. Click positions are screen points chosen to land inside a control at the
 * 1280x720 size each Host sets, using the positions listed in the comments above each group. Where
 * one step's exact effects matter, the list that Run returns is compared whole.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test drives one script through the host example, as the engine would, from a fresh engine.
public class ScriptTests
{
    /// <summary>
    /// Quality level 5 and volume 1 match the stubs' starting values, so each test begins as a
    /// fresh process would.
    /// </summary>
    public ScriptTests()
    {
        Application.loadedLevel = -1;
        Application.quitting = false;
        AudioListener.volume = 1;
        QualitySettings.SetQualityLevel(5);
    }

    /// <summary>
    /// Looks only at the last GUI pass of the last Run, since every pass clears GUI.drawn.
    /// </summary>
    static bool Shows(string text) => GUI.drawn.Any(control => control.text == text);

    // MainMenu, at 1280x720: New Game, Options and Exit at y 335, 385 and 435; the panels' Back at y 669.

    [Fact]
    public void MainMenuNewGameLoadsLevelOneOrTheNamedLevelAndExitQuits()
    {
        // The first Run sends Start, then clicks y 360, which lies in New Game, the button that
        // starts at y 335.
        new Host("MainMenu").Run("click 640 360");
        Assert.Equal(1, Application.loadedLevel);
        var named = new Host("MainMenu");
        // Sent before any pass, so Start has not run yet when the field changes.
        named.Run("set newgamelevelname Forest");
        named.Run("click 640 360");
        Assert.Equal("Forest", Application.loadedLevelName);
        // y 460 lies in Exit, which starts at y 435.
        new Host("MainMenu").Run("click 640 460");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void MainMenuOptionsOpensItsPanelAndBackReturns()
    {
        var host = new Host("MainMenu");
        // y 410 lies in Options, which starts at y 385.
        host.Run("click 640 410");
        Assert.True(Shows("Audio") && Shows("Video") && !Shows("New Game"));
        // y 680 lies in the panel's Back button, which starts at y 669.
        host.Run("click 640 680");
        Assert.True(Shows("New Game") && !Shows("Audio"));
    }

    [Fact]
    public void MainMenuAudioSliderSetsTheListenerVolume()
    {
        var host = new Host("MainMenu");
        host.Run("click 640 410");
        host.Run("click 640 300");
        host.Run("click 515 400");
        Assert.Equal(0.25f, AudioListener.volume);
    }

    [Fact]
    public void MainMenuVideoListsTheQualityLevelsAndAClickSetsOne()
    {
        var host = new Host("MainMenu");
        host.Run("click 640 410");
        host.Run("click 640 350");
        Assert.All(QualitySettings.names, name => Assert.True(Shows(name)));
        host.Run("click 640 370");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void MainMenuLanguageButtonsSwitchTheText()
    {
        var host = new Host("MainMenu");
        host.Run("click 10 60");
        Assert.True(Shows("Новая игра") && !Shows("New Game"));
        host.Run("click 10 10");
        Assert.True(Shows("New Game"));
        host.Run("set secondlang fra");
        host.Run("click 10 60");
        Assert.True(Shows("New Game"));
    }

    [Fact]
    public void MainMenuLinkButtonsOpenTheirAddresses()
    {
        var host = new Host("MainMenu");
        host.Run("click 10 680");
        Assert.Equal("http://studio.example/", Application.openedURL);
        host.Run("click 1270 680");
        Assert.Equal("https://www.facebook.com/examplestudio", Application.openedURL);
    }

    [Fact]
    public void MainMenuNotMainOpensOnTheOptionsPanel()
    {
        var host = new Host("MainMenu");
        // Set before the first frame, so Start has not run yet when the field changes, and the
        // first pass draws the options panel.
        host.Run("set ismainmenu false");
        host.Run("frame");
        Assert.True(Shows("Audio") && !Shows("New Game"));
    }

    // Menu, at 1280x720: Play Game, Options, Controls, Credits and Exit at y 220 to 440, 55 apart; Back at y 600.

    [Fact]
    public void MenuPlayGameLoadsLevelOneOrTheNamedLevelWithTheClickSound()
    {
        var host = new Host("Menu");
        // Menu buttons start at y 220 and are 55 apart: Play Game 220, Options 275, Controls 330,
        // Credits 385, Exit 440. y 240 is Play Game.
        host.Run("click 640 240");
        Assert.Equal(1, Application.loadedLevel);
        // Single holds because Run clears the list of clips at the start of each step, leaving
        // just the clip played by this click.
        Assert.Equal("buttonClickedSfx", host.script.audio.played.Single().name);
        host.Run("set PlayGameLevel Forest");
        host.Run("click 640 240");
        Assert.Equal("Forest", Application.loadedLevelName);
    }

    [Fact]
    public void MenuOptionsSetVolumeOnTheNextPassAndQuality()
    {
        var host = new Host("Menu");
        // y 290 lies in Options, which starts at y 275.
        host.Run("click 640 290");
        host.Run("click 640 110");
        Assert.Equal(0.5f, AudioListener.volume);
        for (int level = 0; level < 4; level++)
        {
            // The four quality buttons are hit at y 170, 200, 230 and 260, and each should set the
            // level equal to its place in the list.
            host.Run($"click 640 {170 + 30 * level}");
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
    }

    [Fact]
    public void MenuControlsAndCreditsShowTheirTextAndBackReturns()
    {
        var host = new Host("Menu");
        // y 340 lies in Controls, which starts at y 330; y 620 below is Back, at y 600, and y 400
        // is Credits, at y 385.
        host.Run("click 640 340");
        Assert.True(Shows(" use Left Touchpad to move") && !Shows("Play Game"));
        host.Run("click 640 620");
        host.Run("click 640 400");
        Assert.True(Shows(" Thanks to "));
        host.Run("click 560 570");
        Assert.Equal("https://www.facebook.com/ExampleStudio", Application.openedURL);
        host.Run("click 690 570");
        Assert.Equal("http://studio.example/", Application.openedURL);
        host.Run("click 640 620");
        Assert.True(Shows("Play Game"));
    }

    [Fact]
    public void MenuExitQuits()
    {
        new Host("Menu").Run("click 640 460");
        Assert.True(Application.quitting);
    }

    // The touch buttons, with 4 for posx, posy, wid and heig: a 320x180 inset at 160,90 on 1280x720.

    [Fact]
    public void PickupButtonFollowsTheScreenAndAnswersTouches()
    {
        var host = new Host("PickupButton");
        // At 640x360, half the size used in the constructor, the inset shrinks to half as well:
        // 160x90 at 80,45 rather than 320x180 at 160,90.
        host.Run("screen 640 360");
        host.Run("frame");
        Assert.Equal("(80, 45, 160, 90)", host.script.guiTexture.pixelInset.ToString());
        // A touch step sends Update but no GUI pass, so Run returns only the changed state lines
        // and what the Observer heard.
        Assert.Equal(new[] { "texture PickupTexture", "notification Pickupz" }, host.Run("touch 100 60 Began"));
        Assert.Equal(new[] { "texture PickupNot", "notification Pickupzn" }, host.Run("touch 100 60 Moved"));
        host.Run("touch 100 60 Began");
        // Run reports only what changed: the earlier Began left the pressed texture, so a touch
        // outside at 10,10 shows the texture swapping back and the Pickupzn notification.
        Assert.Equal(new[] { "texture PickupNot", "notification Pickupzn" }, host.Run("touch 10 10 Began"));
    }

    [Fact]
    public void SwapNextButtonPostsOnlyForANewTouchOnIt()
    {
        var host = new Host("SwapNextButton");
        // Start runs inside this first step, after Run's snapshot, so the inset the script sets
        // then shows up as a change along with the texture.
        Assert.Equal(new[] { "texture SwapTexture", "inset (160, 90, 320, 180)", "notification SwapNext" }, host.Run("touch 200 150 Began"));
        // An Ended touch on the button brings no notification, only the texture change.
        Assert.Equal(new[] { "texture SwapNot" }, host.Run("touch 200 150 Ended"));
        host.Run("touch 200 150 Began");
        Assert.Equal(new[] { "texture SwapNot" }, host.Run("touch 10 10 Began"));
    }

    [Theory]
    [InlineData("LevelTrigger", 1)]
    [InlineData("Level2Trigger", 2)]
    [InlineData("Level3Trigger", 3)]
    [InlineData("Level4Trigger", 4)]
    [InlineData("LevelGameOverTrigger", 0)]
    public void TriggersLoadTheirLevel(string trigger, int level)
    {
        // "enter" sends OnTriggerEnter with a bare Collider; the script is started first by the
        // same Send.
        new Host(trigger).Run("enter");
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void HostRefusesUnknownScriptsAndLines()
    {
        // Nope is no type in the scripts' assembly, so the constructor throws.
        Assert.Throws<System.ArgumentException>(() => new Host("Nope"));
        // MainMenu has no public field named nofield, so Parse returns null and the line is echoed
        // back unrun.
        Assert.Equal(new[] { "not understood: set nofield 1" }, new Host("MainMenu").Run("set nofield 1"));
    }
}
