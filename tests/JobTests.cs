using UnityEngine;
using Xunit;

public class JobTests : SceneTest {

    [Fact]
    public void Scrolling_CameraMovesRightEveryPhysicsStep(){
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Move>();
        Frames(3);
        Assert.Equal(0.15f, camera.transform.position.x, 4);
    }
}
