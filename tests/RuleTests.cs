using UnityEngine;
using Xunit;

// The rules and branches that the game rests on.
public class RuleTests : SceneTest {

    [Fact]
    public void Gathering_SkipsBirdsAheadOrOutOfReachAndReachGrowsWithTheFlock(){
        GameObject lead = NewGame();
        GameObject far = Bird("Fbird", -8.2f), near = Bird("Fbird", -6.5f), ahead = Bird("Fbird", -4);
        Frames(1, hold: true);
        Frames(2);
        Assert.Equal(new[] { lead, near }, game.GetFlyingBirdsLocations());
        Frames(20);
        Assert.Equal(new[] { lead, near, far }, game.GetFlyingBirdsLocations());
    }

    [Fact]
    public void Pool_GrowsWhenFullAndReusesAFreeCopy(){
        GameObject template = Thing("Attacker", 0, 0);
        template.SetActive(false);
        Pooler pool = Thing("Pool", 0, 0).AddComponent<Pooler>();
        pool.pooledObject = template;
        pool.pooledAmount = 2;
        Frames(1);
        pool.getPooledObject().SetActive(true);
        pool.getPooledObject().SetActive(true);
        pool.getPooledObject();
        Assert.Equal(3, pool.pooledObjects.Count);
        pool.pooledObjects[0].SetActive(false);
        Assert.Same(pool.pooledObjects[0], pool.getPooledObject());
    }

    [Fact]
    public void KnockingOff_SparesRestingBirdsAndTheLeadBirdWhileOthersFly(){
        GameObject lead = NewGame();
        GameObject follower = Bird("Fbird", -6.5f), resting = Bird("Fbird", 3);
        Frames(1, hold: true);
        Frames(2);
        Attacker(resting.transform.position);
        Attacker(lead.transform.position);
        Frames(1, hold: true);
        Assert.Equal(new[] { lead, follower }, game.GetFlyingBirdsLocations());
        Assert.False(game.IsOnlyLastBirdLeft());
        Assert.Equal(0f, resting.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void KnockingOff_OnlyFlockBirdGoneTheLeadBirdGathersAgain(){
        GameObject behind = Bird("Fbird", -6.5f), lead = NewGame();
        Frames(1, hold: true);
        Frames(2);
        Assert.Equal(new[] { behind }, game.GetFlyingBirdsLocations());
        Attacker(behind.transform.position);
        Frames(1);
        Assert.Equal(new[] { lead }, game.GetFlyingBirdsLocations());
    }

    [Fact]
    public void KnockingOff_LeadBirdFlyingAloneEndsTheRunAndCanNoLongerLift(){
        GameObject lead = NewGame();
        GameObject pole = Thing("Pole", 0, -3.8f, 0.3f, 3);
        Frames(1, hold: true);
        Frames(1);
        game.TimeAlapsed.text = "01 : 02";
        Attacker(lead.transform.position);
        Frames(1, hold: true);
        Assert.True(game.IsOnlyLastBirdLeft());
        Assert.Equal("01 : 02", ApplicationModel.currentTime);
        Assert.False(pole.GetComponent<BoxCollider2D>().enabled);
        Vector3 before = lead.transform.position;
        Frames(1, hold: true);
        AssertAt(lead, before.x - 0.06f, before.y - 0.04f);
    }

    [Fact]
    public void KillZone_FlockBirdLowersTheCountDoesNotEndTheRunAndGoesTwoSecondsLater(){
        NewGame();
        Zone(false, -6);
        game.numOfBirds = 3;
        GameObject fallen = Bird("Fbird", 0, -5.5f);
        Frames(1);
        Assert.Equal(2, game.numOfBirds);
        Frames(89);
        Assert.False(fallen == null);
        Frames(1);
        Assert.True(fallen == null);
        Assert.Null(Host.scene);
    }
}
