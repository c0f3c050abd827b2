/*
 * Plays the check-up, ultrasound, bath and drink activities through Play's scripted moves (taps,
 * presses, drags, rubs and timed waits) and checks the objects of the top screen after each step.
 * Every test starts from a new Play, which resets the host, points PlayerPrefs at a temp file,
 * builds the scene and runs 0.1 s. Each wait is set just before or just after a moment when the
 * game's scripts act, so changing a script's timing moves which assertions pass. The last test
 * hands one prefs file to two Plays to show that a reward survives a fresh start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    [Fact]
    public void CheckUpToolsWorkInTurn()
    {
        var play = new Play();
        // Card 0 of the chooser opens CheckUpScene, as the stack checked further down shows.
        play.Do("tap Play\nwait 1\ntap 0");
        var checkUp = play.Top;
        // Dragged out of turn and never pressed, the stethoscope shows no heart display.
        play.Do("drag Stethoscope Chest");
        Assert.False(play.Shown("HeartDisplay"));

        // A tool dropped off its target goes back home.
        var home = play.Find("Thermometer").transform.position;
        // ToString rounds to two decimals, so the positions match despite small float drift after
        // the 0.5 s return.
        play.Do("press Thermometer\ndrag Thermometer Chest\nrelease Thermometer\nwait 0.5");
        Assert.Equal(home.ToString(), play.Find("Thermometer").transform.position.ToString());

        play.Do("press Thermometer\ndrag Thermometer Mouth\nrelease Thermometer\nwait 2");
        var thermometerBar = play.Find("ThermometerBar").GetComponent<UIProgressBar>();
        // After 2 s the bar is only part full and the stethoscope can't be touched; after 5.5 s in
        // all the bar is full and its collider is on.
        Assert.InRange(thermometerBar.value, 0.1f, 0.9f);
        Assert.False(play.Collider("Stethoscope"));
        play.Do("wait 3.5");
        Assert.True(thermometerBar.value > 0.999f);
        Assert.True(play.Collider("Stethoscope"));

        play.Do("press Stethoscope\ndrag Stethoscope Chest\nrelease Stethoscope\nwait 5.5");
        Assert.True(play.Find("RedCircle").GetComponent<UIProgressBar>().value > 0.999f);
        play.Do("press UltrasoundProbe\ndrag UltrasoundProbe Belly\nrelease UltrasoundProbe\nwait 1.6");
        // The probe on the belly pushes UltraSoundScene over the check-up within 1.6 s.
        Assert.Equal("MainMenu > SelectionScene > CheckUpScene > UltraSoundScene", play.Stack);
        // The check-up goes on beneath the popup.
        play.Do("wait 1");
        // The static Find is needed here because play.Find only searches the top screen, which is
        // now the ultrasound.
        Assert.True(Play.Find(checkUp, "MeasuringTape").GetComponent<BoxCollider>().enabled);
        play.Do("tap Next");
        // Assert.Same shows that one Next pops back to the same check-up object rather than a
        // rebuilt one.
        Assert.Same(checkUp, play.Top);

        play.Do("tap Next\npress MeasuringTape\ndrag MeasuringTape Waist\nrelease MeasuringTape\nwait 2.5");
        Assert.True(play.Find("Tape").GetComponent<UITexture>().fillAmount > 0.6f);
        // Next stays hidden at 2.5 s and appears by 4.5 s; its two taps then pop back to the
        // chooser, which shows the check-up tick.
        Assert.False(play.Shown("Next"));
        play.Do("wait 2\ntap Next\ntap Next");
        Assert.Equal("MainMenu > SelectionScene", play.Stack);
        Assert.True(play.Shown("CheckUpTick"));
    }

    [Fact]
    public void UltrasoundViewportFollowsItsCorners()
    {
        var play = new Play();
        play.Do("push UltraSoundScene");
        var camera = play.Find("Viewport").GetComponent<Camera>();
        // At 1280 by 720 this is a centred 360 by 360 pixel square: 0.359375 × 1280 = 460 and
        // 0.28125 × 1280 = 360 across, 0.25 × 720 = 180 and 0.5 × 720 = 360 down.
        Assert.Equal(new Rect(0.359375f, 0.25f, 0.28125f, 0.5f), camera.rect);
        Assert.Equal(0.5f, camera.orthographicSize);
        play.Find("ScanBottomRight").transform.localPosition = new Vector3(0.5f, 0, 0);
        // One short wait lets the viewport update; bringing the corner closer halves both the rect
        // height and the orthographic size, from 0.5 to 0.25.
        play.Do("wait 0.02");
        Assert.Equal(0.25f, camera.rect.height);
        Assert.Equal(0.25f, camera.orthographicSize);
        play.Find("ScanTopLeft").SetActive(false);
        play.Do("wait 0.02");
        // With a corner inactive, the viewport camera switches itself off.
        Assert.False(camera.enabled);
    }

    [Fact]
    public void BathItemsWorkInTurn()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1\ntap 1\nwait 1\ntap FlowerButton\nwait 2.5");
        Assert.True(play.Shown("Flower1"));
        play.Do("press Spoon\ndrag Spoon Tub\nrelease Spoon\nwait 10");
        Assert.False(play.Shown("HairShampoo"));
        play.Do("wait 1");
        // The bubbles appear between 10 and 11 s after the spoon is released.
        Assert.True(play.Shown("Bubbles"));

        play.Do("press HairShampoo\ndrag HairShampoo HairLather\nrelease HairShampoo\nwait 6.5");
        // Rubbed without being pressed, the sponge does nothing.
        play.Do("rub HairSponge HairLather 1");
        Assert.Equal(0f, play.Alpha("HairLather"));
        play.Do("press HairSponge\nrub HairSponge HairLather 4.1\nrelease HairSponge");
        // Lather alpha is allowed to exceed 1; the body shampoo appears only after a further 2 s
        // wait.
        Assert.True(play.Alpha("HairLather") > 1f);
        Assert.False(play.Shown("BodyShampoo"));
        play.Do("wait 2\npress BodyShampoo\ndrag BodyShampoo BodyLather\nrelease BodyShampoo\nwait 6.5");
        play.Do("press BodySponge\nrub BodySponge BodyLather 4.1\nrelease BodySponge\nwait 2");
        Assert.True(play.Alpha("BodyLather") > 1f);

        play.Do("press Shower\nrub Shower BodyLather 8");
        // One more stay step on the faded lather finishes the shower no second time.
        Assert.Equal("", play.Do(() => play.Find("ShowerHead").SendMessage("OnTriggerStay", play.Find("BodyLather").GetComponent<Collider>())));
        play.Do("release Shower");
        Assert.True(play.Alpha("BodyLather") < 0.0001f && play.Alpha("HairLather") < 0.0001f);
        Assert.True(play.Alpha("WaterDrops") > 1f);
        // The towel must be pressed and rubbed for 4.5 s to clear the drops; Next appears only 1.5
        // s later.
        play.Do("wait 2.5\npress Towel\nrub Towel WaterDrops 4.5\nrelease Towel");
        Assert.True(play.Alpha("WaterDrops") < 0.0001f);
        Assert.False(play.Shown("Next"));
        play.Do("wait 1.5\ntap Next\ntap Next");
        Assert.True(play.Shown("BathTick"));
    }

    [Fact]
    public void DrinkTakesTheFruitsColour()
    {
        var play = new Play();
        play.Do("tap Play\nwait 1\ntap 2\ntap 0\ntap Fruit5");
        // The fruit index picks the expected shake colour, and the plate fruit's texture is named
        // after that same index.
        var colour = play.Top.GetComponent<DrinkMakingPanel>().ShakeColors[5];
        Assert.Equal("5", play.Find("PlateFruit").GetComponent<UITexture>().mainTexture.name);
        play.Do("press Plate\ndrag Plate Blender\nrelease Plate\ntap 1\ndrag Jug Blender\ntap 2\ndrag SaltShaker Blender");
        Assert.True(play.Shown("FruitInBlender") && play.Shown("Milk") && play.Shown("SaltInBlender"));
        // The machine button does nothing before the cover is on.
        play.Do("tap MachineButton");
        Assert.False(play.Shown("Light"));
        // The blend takes between 4.9 and 5.1 s before Next shows.
        play.Do("tap 3\ndrag Cover Blender\ntap MachineButton\nwait 4.9");
        Assert.False(play.Shown("Next"));
        play.Do("wait 0.2");
        Assert.Equal(colour, play.Find("Drink").GetComponent<UITexture>().color);
        Assert.Equal("milk0", play.Find("Milk").GetComponent<UI2DSprite>().sprite2D.name);

        play.Do("tap Next");
        Assert.Equal("MainMenu > SelectionScene > FoodMakingScene > DrinkingScene", play.Stack);
        // DrinkingScene carries over the colour and the fruit texture from the blender.
        Assert.Equal(colour, play.Find("Glass").GetComponent<UITexture>().color);
        Assert.Equal("5", play.Find("GlassFruit").GetComponent<UITexture>().mainTexture.name);
        play.Do("tap Next\ntap Next");
        Assert.True(play.Shown("DrinkTick"));
    }

    [Fact]
    public void RewardUnlocksTheFruitsForGood()
    {
        // One prefs file is shared by both Plays; setting PlayerPrefs.path drops the cached
        // values, so the second Play rereads the file.
        var prefs = Path.GetTempFileName();
        var play = new Play(prefs);
        play.Do("tap Play\nwait 1\ntap 2");
        // At first fruits 0 to 2 are open and 3 to 8 are locked.
        Assert.Equal(Enumerable.Range(0, 9).Select(i => i >= 3), Enumerable.Range(0, 9).Select(i => Play.Find(play.Find("Fruit" + i), "Lock").activeSelf));
        play.Top.GetComponent<DrinkMakingPanel>().RewardUser();
        Assert.DoesNotContain(Enumerable.Range(0, 9), i => Play.Find(play.Find("Fruit" + i), "Lock").activeSelf);

        var again = new Play(prefs);
        again.Do("tap Play\nwait 1\ntap 2");
        // The stub writes the file only on PlayerPrefs.Save, so the fruits staying unlocked shows
        // that the reward saved them.
        Assert.DoesNotContain(Enumerable.Range(0, 9), i => Play.Find(again.Find("Fruit" + i), "Lock").activeSelf);
    }
}
