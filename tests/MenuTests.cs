/*
 * Checks the main menu, the activity chooser, the final screen, the rate and video popups and the
 * ad calls. It does this through the panel stack string and the lines the game prints, which
 * Play.Do captures: the stubs print "sound:", "open URL:" and "particles:", and the game prints
 * the "ad:" lines. Some tests set GameManager.Instance fields after a new Play and before moving,
 * so that the screens read them when they are built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MainMenuOpensChooserPolicyLinksAndMutes()
    {
        var play = new Play();
        Assert.Equal("MainMenu", play.Stack);
        play.Do("tap Sound");
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(play.Shown("MusicOff") && !play.Shown("MusicOn"));
        // The click is printed as muted because AudioSource reads the volume at play time: the
        // sound plays while the volume is still 0, before it is set back to 1.
        Assert.Contains("sound: button (muted)", play.Do("tap Sound"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(play.Shown("MusicOn") && !play.Shown("MusicOff"));

        // The stub prints the link as "open URL:" in place of opening a browser.
        Assert.Contains("open URL: " + GameManager.Instance.MoreAppsLink, play.Do("tap MoreGames"));
        Assert.Contains("open URL: " + GameManager.Instance.RateUsLink, play.Do("tap Feedback"));
        play.Do("tap PrivacyPolicy");
        Assert.Equal("MainMenu > PrivacyPolicy", play.Stack);
        play.Do("tap OK");
        Assert.Equal("MainMenu", play.Stack);
        play.Do("tap Play");
        Assert.Equal("MainMenu > SelectionScene", play.Stack);
    }

    [Fact]
    public void ChooserTicksAndCards()
    {
        var play = new Play();
        GameManager.Instance.SecondScenePlayed = true;
        play.Do("tap Play\nwait 1");
        // Only the bath card (index 1) is ticked, because SecondScenePlayed was set; the ticks
        // follow card order 0 to 3.
        Assert.Equal(new[] { false, true, false, false }, new[] { "CheckUpTick", "BathTick", "DrinkTick", "PackingTick" }.Select(play.Shown));
        play.Do("tap 1");
        Assert.Equal("MainMenu > SelectionScene > BathingScene", play.Stack);
        // The tapped card's index is recorded in selectedPanelIndex.
        Assert.Equal(1, GameManager.Instance.selectedPanelIndex);
    }

    [Fact]
    public void ChooserNextOpensTheCentredCardAfterItsParticles()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1\ncenter 2");
        Assert.Contains("particles: SelectionParticles", play.Do("tap Next"));
        play.Do("wait 1.4");
        Assert.Equal("MainMenu > SelectionScene", play.Stack);
        play.Do("wait 0.1");
        // The chosen scene opens between 1.4 and 1.5 s after Next, once the particles have played.
        Assert.Equal("MainMenu > SelectionScene > FoodMakingScene", play.Stack);
    }

    [Fact]
    public void PackingGoesToTheFinalScreenWithTheSuitcaseAndTicksOnReturn()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1\ntap 3");
        Assert.True(GameManager.Instance.isSuitCase);
        // Choosing packing turns on the suitcase and sets the item count to 11 before the final
        // screen.
        Assert.Equal(11, GameManager.Instance.PackingItemNumber);
        play.Do("tap Next");
        Assert.Equal("MainMenu > SelectionScene > PackingScene > FinalScene", play.Stack);
        Assert.True(play.Shown("SuitCase"));
        // The chooser is a fresh copy again: its tick is on and the suitcase state is cleared.
        play.Do("tap Next");
        Assert.Equal("MainMenu > SelectionScene", play.Stack);
        Assert.True(play.Shown("PackingTick"));
        Assert.False(GameManager.Instance.isSuitCase);
    }

    [Theory]
    [InlineData(0, "selectionScreenbg", false)]
    [InlineData(1, "bathingScreenbg", false)]
    [InlineData(2, "foodMakingScreenbg", false)]
    [InlineData(3, "packingScreenbg", true)]
    [InlineData(7, "Background", false)]
    public void FinalScreenBackgroundFollowsTheActivity(int index, string background, bool suitcase)
    {
        var play = new Play();
        GameManager.Instance.selectedPanelIndex = index;
        // Pushing the final screen plays the celebration particles at once.
        Assert.Contains("particles: CelebrationParticles", play.Do("push FinalScene"));
        Assert.Equal(background, play.Find("Background").GetComponent<UITexture>().mainTexture.name);
        Assert.Equal(suitcase, play.Shown("SuitCase"));
    }

    [Fact]
    public void FinalScreenButtons()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1\ntap 3\ntap Next");
        Assert.Contains("open URL: " + GameManager.Instance.MoreAppsLink, play.Do("tap MoreGames"));
        Assert.Contains("share: ", play.Do("tap Share"));
        // Home pops every screen down to the menu.
        play.Do("tap Home");
        Assert.Equal("MainMenu", play.Stack);
    }

    [Fact]
    public void RateMailsForTwoStarsOrFewerAndOpensTheStoreForMore()
    {
        var play = new Play();
        play.Do("push RatePopup\ntap 2");
        // Tapping star 2 fills stars 1 and 2 and empties stars 3 to 5.
        Assert.Equal(new[] { "fullStar", "fullStar", "emptyStar", "emptyStar", "emptyStar" },
            Enumerable.Range(1, 5).Select(i => play.Find(i.ToString()).GetComponent<UITexture>().mainTexture.name));
        var mail = play.Do("tap Rate").Split('\n').Single(line => line.StartsWith("open URL: "));
        Assert.Equal("MainMenu", play.Stack);
        // Subject and body are escaped, with %20 for a space, as a mail client reads them.
        Assert.Matches(@"^open URL: mailto:\w+\?subject=[^ +&]+&body=[^ +&]+%0a$", mail.TrimEnd());
        Assert.Contains("%20", mail);

        play.Do("push RatePopup\ntap 4");
        // Four stars open the store link rather than mail.
        Assert.Contains("open URL: market://", play.Do("tap Rate"));
        // A newly pushed popup with no star tapped again sends mail, so the earlier rating of 4 is
        // not kept.
        Assert.Contains("open URL: mailto:", play.Do("push RatePopup\ntap Rate"));
        play.Do("push RatePopup\ntap NotNow");
        Assert.Equal("MainMenu", play.Stack);
    }

    [Fact]
    public void VideoPopupsClose()
    {
        var play = new Play();
        // Each popup button pops back to the main menu.
        foreach (var moves in new[] { "push TryLaterVideoPopup\ntap OK", "push WatchVideoPopup\ntap Watch", "push WatchVideoPopup\ntap Cancel" })
        {
            play.Do(moves);
            Assert.Equal("MainMenu", play.Stack);
        }
    }

    [Fact]
    public void BannersAndInterstitialsOnEachScreen()
    {
        var play = new Play();
        // Started holds what was printed during the constructor's first 0.1 s, when the main menu
        // shows the top banner.
        Assert.Contains("ad: top banner shown", play.Started);
        Assert.Contains("ad: interstitial", play.Do("tap Play\nwait 1"));
        Assert.Contains("ad: top banner hidden", play.Do("tap 3"));
        var final = play.Do("tap Next");
        Assert.Contains("ad: interstitial", final);
        Assert.Contains("ad: top banner shown", final);
        // From the final screen, Next returns to the chooser; the check-up screen then swaps the
        // top banner for the bottom one.
        var checkUp = play.Do("tap Next\nwait 1\ntap 0");
        Assert.Contains("ad: top banner hidden", checkUp);
        Assert.Contains("ad: bottom banner shown", checkUp);
    }

    [Fact]
    public void PopupLeavesTheScreenBeneathAliveAndAHiddenButtonDoesNothing()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1");
        var chooser = play.Top;
        play.Do("push RatePopup\ntap NotNow");
        Assert.Same(chooser, play.Top);
        // Closing the popup leaves the same chooser object on top and still active.
        Assert.True(chooser.activeInHierarchy);
        play.Do("tap 1\nwait 1");
        // Tapping a hidden button only prints a notice, so the flag and the stack below stay as
        // they were.
        Assert.Contains("can't be tapped", play.Do("tap Next"));
        Assert.False(GameManager.Instance.SecondScenePlayed);
        Assert.Equal("MainMenu > SelectionScene > BathingScene", play.Stack);
    }
}
