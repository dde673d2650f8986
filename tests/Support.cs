using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty scene, no Game instance and no stored prefs.
/// </summary>
public abstract class SceneTest {
    protected SceneTest(){
        Host.Reset();
        typeof(Game).GetProperty("instance").SetValue(null, null);
        PlayerPrefs.DeleteAll();
    }

    protected static void Frames(int count, bool hold = false){
        for(int i = 0; i < count; i++){
            Host.mouseHeld = hold;
            Host.Step();
        }
    }
}
