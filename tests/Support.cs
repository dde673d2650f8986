/*
 * Builds small Unity scenes for xunit tests. Each test class derives from SceneTest, whose
 * constructor clears Host, the static Game instance and PlayerPrefs; the assembly-wide attribute
 * runs tests one at a time because this state is shared. The helpers create tagged objects, birds,
 * a wired Game, trigger zones and the end screen, and Frames then drives Host step by step.
 * Private fields are read and written through reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene, no Game instance and no stored prefs, and lays out only what it needs.
public abstract class SceneTest {
    protected Game game;

    protected SceneTest(){
        Host.Reset();
        // Clears the static Game.instance so that a Game from an earlier test is never picked up.
        typeof(Game).GetProperty("instance").SetValue(null, null);
        PlayerPrefs.DeleteAll();
    }

    protected static void Frames(int count, bool hold = false){
        for(int i = 0; i < count; i++){
            // The mouse state is set before every step, so it stays held or released for all count
            // frames.
            Host.mouseHeld = hold;
            Host.Step();
        }
    }

    protected static GameObject Thing(string tag, float x, float y, float width = 0, float height = 0, bool trigger = false){
        GameObject obj = new GameObject(tag);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y);
        // A width of 0 leaves the object without a collider, as the camera and tutorial are built.
        if(width > 0){
            BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
            box.size = new Vector2(width, height);
            box.isTrigger = trigger;
        }
        return obj;
    }

    /// <summary>
    /// Each bird gets a solid 0.5 by 0.5 box, a Rigidbody2D, an Animator and a TochTheCable.
    /// </summary>
    protected static GameObject Bird(string tag, float x, float y = -2){
        GameObject bird = Thing(tag, x, y, 0.5f, 0.5f);
        bird.AddComponent<Rigidbody2D>();
        bird.AddComponent<Animator>();
        bird.AddComponent<TochTheCable>();
        return bird;
    }

    // The camera, the lead bird at (-6, -2), the tutorial, the time label and Game, as the game scene joins them.
    protected GameObject NewGame(){
        Thing("Camera", 0, 0).AddComponent<Camera>();
        GameObject tutorial = Thing("Tutorial", 0, 0);
        tutorial.AddComponent<Animator>();
        GameObject lead = Bird("bird", -6);
        game = Thing("Game", 0, 0).AddComponent<Game>();
        game.LeadingBird = lead;
        game.TutorialCanvas = tutorial;
        game.TimeAlapsed = game.gameObject.AddComponent<Text>();
        game.upSpeed = 0.08f;
        Set(game, "downSpeed", 0.04f);
        return lead;
    }

    protected static TopCollider Zone(bool top, float y){
        // Each zone is a 40 by 1 trigger strip centred at x = 0.
        TopCollider zone = Thing("Zone", 0, y, 40, 1, true).AddComponent<TopCollider>();
        Set(zone, "top", top);
        return zone;
    }

    // The end screen with its two labels; the best-time label is a private [SerializeField], set as Unity's loader sets it.
    protected static Text EndScreen(out Text last){
        UpdateScore score = Thing("Score", 0, 0).AddComponent<UpdateScore>();
        last = score.TimeAlapsed = score.gameObject.AddComponent<Text>();
        Text best = Thing("Best", 0, 0).AddComponent<Text>();
        Set(score, "bestTime", best);
        return best;
    }

    /// <summary>
    /// Finds only non-public instance fields on the runtime type; a public or misspelled name
    /// returns null, so Set and Get then throw NullReferenceException.
    /// </summary>
    static FieldInfo Field(object target, string name){
        return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
    }

    protected static void Set(object target, string name, object value){ Field(target, name).SetValue(target, value); }
    protected static object Get(object target, string name){ return Field(target, name).GetValue(target); }

    protected static void AssertAt(GameObject obj, float x, float y){
        // Compares to 3 decimal places.
        Assert.Equal(x, obj.transform.position.x, 3);
        Assert.Equal(y, obj.transform.position.y, 3);
    }

    protected static HitTheBird Attacker(Vector3 at){
        GameObject attacker = Thing("Attacker", at.x, at.y, 0.5f, 0.5f, true);
        // Quaternion (0, 0, 1, 0) turns the HitTheBird object 180° about the z axis.
        attacker.transform.rotation = new Quaternion(0, 0, 1, 0);
        return attacker.AddComponent<HitTheBird>();
    }
}
