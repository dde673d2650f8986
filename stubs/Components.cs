// A plain stand-in for the Unity engine: the built-in components that the game's scripts use, without rendering.
using System.Collections.Generic;

namespace UnityEngine {

public class Collider2D : Component {
    public bool isTrigger;
    public bool enabled = true;
}

public class BoxCollider2D : Collider2D {
    public Vector2 size = new Vector2(1, 1);
}

public class Collision2D {
    public GameObject gameObject;

    internal Collision2D(GameObject other){
        gameObject = other;
    }
}

// No gravity and no collision response: velocity is added to the position each physics step.
public class Rigidbody2D : Component {
    public bool isKinematic;
    public Vector2 velocity;

    public void MovePosition(Vector2 position){
        transform.position = new Vector3(position.x, position.y, transform.position.z);
    }
}

// Keeps the parameters it is given; nothing is animated.
public class Animator : Component {
    Dictionary<string, bool> bools = new Dictionary<string, bool>();
    Dictionary<string, int> ints = new Dictionary<string, int>();

    public void SetBool(string name, bool value){ bools[name] = value; }
    public bool GetBool(string name){ return bools.TryGetValue(name, out bool value) && value; }
    public void SetInteger(string name, int value){ ints[name] = value; }
}

// Orthographic only.
public class Camera : Component {
    public float orthographicSize = 5;
    public float aspect = 16f / 9f;

    public static Camera main { get { return FindObjectOfType<Camera>(); } }

    public Vector3 ViewportToWorldPoint(Vector3 point){
        Vector3 centre = transform.position;
        return new Vector3(centre.x + (2 * point.x - 1) * orthographicSize * aspect,
            centre.y + (2 * point.y - 1) * orthographicSize, centre.z + point.z);
    }
}
}

namespace UnityEngine.UI {

public class Text : Component {
    public string text = "";
    public Color color;
}
}
