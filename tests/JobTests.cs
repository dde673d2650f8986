using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does, in the order of play.
public class JobTests : SceneTest {

    [Fact]
    public void Splash_SurvivesTheLoadAndOpensTheGameAfterTwoSeconds(){
        Host.RegisterScene("Game", () => {});
        GameObject music = new GameObject("Music");
        music.AddComponent<MusicStuff>();
        Frames(120);
        Assert.Null(Host.scene);
        Frames(1);
        Assert.Equal("Game", Host.scene);
        Assert.False(music == null);
    }

    [Fact]
    public void TimedRemoval_ObjectIsGoneAfterOneSecond(){
        GameObject logo = new GameObject("Logo");
        logo.AddComponent<TimedDestroy>();
        Frames(60);
        Assert.False(logo == null);
        Frames(1);
        Assert.True(logo == null);
    }

    [Fact]
    public void Flying_HoldingLiftsReleasingDescendsFirstPressStartsTheRun(){
        GameObject lead = NewGame();
        Animator tutorial = game.TutorialCanvas.GetComponent<Animator>();
        Frames(1);
        AssertAt(lead, -6, -2);
        Assert.False(game.canCount || tutorial.GetBool("start"));
        Frames(1, hold: true);
        AssertAt(lead, -5.92f, -1.92f);
        Assert.True(lead.GetComponent<Rigidbody2D>().isKinematic && tutorial.GetBool("start") && game.canCount);
        Frames(1);
        AssertAt(lead, -5.88f, -1.96f);
        Host.escapeDown = true;
        Frames(1);
        Assert.True(Host.quit);
    }

    [Fact]
    public void RunTimer_ShowsMinutesAndSecondsOnlyWhileCounting(){
        NewGame();
        Timer timer = game.gameObject.AddComponent<Timer>();
        timer.timerLabel = game.TimeAlapsed;
        timer.time = 125.7f;
        Frames(1);
        Assert.Equal("", game.TimeAlapsed.text);
        game.canCount = true;
        Frames(1);
        Assert.Equal("02 : 05", game.TimeAlapsed.text);
    }

    [Fact]
    public void Gathering_DescentPicksUpARestingBirdThatBecomesATriggerAndFollows(){
        GameObject lead = NewGame();
        GameObject resting = Bird("Fbird", -6.5f);
        Frames(1, hold: true);
        Frames(2);
        Assert.Equal(new[] { lead, resting }, game.GetFlyingBirdsLocations());
        float x = resting.transform.position.x;
        Frames(1, hold: true);
        Assert.True(resting.GetComponent<Collider2D>().isTrigger);
        Assert.True(resting.transform.position.x > x);
    }

    [Fact]
    public void AttackWaves_AppearAtTheRightEdgeInTheTopFiveEighthsAndGrowEveryFourWaves(){
        NewGame();
        GameObject template = Thing("Attacker", 0, 0, 0.5f, 0.5f, true);
        template.SetActive(false);
        GenerateWind wind = Thing("Wind", 0, 0).AddComponent<GenerateWind>();
        wind.pooledObject = template;
        game.canCount = true;
        Frames(400);
        var shown = wind.pooledObjects.Where(o => o.activeInHierarchy).ToList();
        Assert.True(shown.Count >= 10);
        Assert.All(shown, b => Assert.Equal(80f / 9, b.transform.position.x, 3));
        Assert.All(shown, b => Assert.InRange(b.transform.position.y, -1.25f, 5f));
        Assert.Equal(0f, shown[4].transform.position.y);
        Assert.Equal(0f, shown[9].transform.position.y);
        int waves = (int)Get(wind, "waveNum");
        Assert.True(waves >= 8);
        Assert.Equal(waves / 4, Get(wind, "birdNum"));
    }

    [Fact]
    public void KnockingOff_MovingFlockBirdIsTurnedAndSentLeft(){
        GameObject lead = NewGame();
        GameObject follower = Bird("Fbird", -6.5f);
        Frames(1, hold: true);
        Frames(2);
        Frames(2, hold: true);
        HitTheBird attacker = Attacker(follower.transform.position);
        Frames(1, hold: true);
        Assert.Equal(new[] { lead }, game.GetFlyingBirdsLocations());
        Assert.Equal(attacker.transform.rotation, follower.transform.rotation);
        Assert.Equal(-2f, follower.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void KillZone_FollowsTheCameraAndEndsTheRunWithTheWholeSeconds(){
        GameObject lead = NewGame();
        Timer timer = game.gameObject.AddComponent<Timer>();
        timer.timerLabel = game.TimeAlapsed;
        timer.time = 42.9f;
        TopCollider zone = Zone(false, -6);
        Host.RegisterScene("TotalScene", () => {});
        Frames(1);
        Camera.main.transform.position = new Vector3(3, 0);
        Frames(1);
        Assert.Equal(0f, zone.transform.position.x);
        Frames(25);
        Assert.Equal(3f, zone.transform.position.x);
        lead.transform.position = new Vector3(3, -5.5f);
        Frames(1);
        Assert.Equal(42, PlayerPrefs.GetInt("LastScore"));
        Assert.Equal("TotalScene", Host.scene);
    }

    [Fact]
    public void Ceiling_PushesTheBirdDownAndItDescendsThatFrameThoughHeld(){
        GameObject lead = NewGame();
        Zone(true, 5.5f);
        lead.transform.position = new Vector3(0, 4.7f);
        Frames(1, hold: true);
        AssertAt(lead, 0.08f, 4.78f);
        Frames(1, hold: true);
        AssertAt(lead, 0.12f, 4.58f);
        Assert.False(game.DoBirdsTochedTopColider());
        Frames(1, hold: true);
        AssertAt(lead, 0.2f, 4.66f);
    }

    [Fact]
    public void EndScreen_NewBestTurnsTheLabelWhiteAndALowerScoreAfterARestartKeepsIt(){
        PlayerPrefs.SetInt("LastScore", 125);
        Text best = EndScreen(out Text last);
        Frames(1);
        Assert.Equal("Best time:\n02 : 05", best.text);
        Assert.Equal("02 : 05", last.text);
        Assert.Equal(Color.white, last.color);
        Host.Reset();
        PlayerPrefs.SetInt("LastScore", 30);
        best = EndScreen(out last);
        Frames(1);
        Assert.Equal("Best time:\n02 : 05", best.text);
        Assert.Equal("00 : 30", last.text);
        Assert.NotEqual(Color.white, last.color);
    }

    [Fact]
    public void Perching_ChainStopsFlyingLeavingItStartsAgainAndXVelocityIsTheMove(){
        NewGame();
        Thing("Chain", 0, -2.3f, 40, 0.2f);
        GameObject bird = Bird("Fbird", 3);
        Animator animator = bird.GetComponent<Animator>();
        Frames(1);
        bird.transform.position = new Vector3(3.3f, 0);
        Frames(1);
        Assert.True(animator.GetBool("Fly"));
        Assert.Equal(0.3f, bird.GetComponent<TochTheCable>().xVelocity, 3);
        bird.transform.position = new Vector3(3.3f, -2);
        Frames(1);
        Assert.False(animator.GetBool("Fly"));
        Assert.Equal(0f, bird.GetComponent<TochTheCable>().xVelocity);
    }

    [Fact]
    public void Scrolling_CameraMovesRightEveryPhysicsStep(){
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Move>();
        Frames(3);
        Assert.Equal(0.15f, camera.transform.position.x, 4);
    }

    [Fact]
    public void Poles_NewPolesAppearAheadAndADestroyedPoleLeavesTheList(){
        NewGame();
        game.FirstPole = Thing("Pole", 0, -3.8f, 0.3f, 3);
        CreateNewPole poles = game.gameObject.AddComponent<CreateNewPole>();
        poles.distance = 6;
        game.FirstPole.AddComponent<PoleDestroyed>().poleScript = poles;
        Frames(3);
        Assert.Equal(new[] { 0f, 6f, 12f }, poles.Poles.Select(p => p.transform.position.x));
        Object.Destroy(poles.Poles[1]);
        Camera.main.transform.position = new Vector3(4, 0);
        Frames(1);
        Assert.Equal(new[] { 0f, 12f, 18f }, poles.Poles.Select(p => p.transform.position.x));
    }
}
