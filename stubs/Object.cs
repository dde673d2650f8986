// A plain stand-in for the Unity engine: objects, components and behaviours, only as far as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
    internal bool destroyed;

    // As in Unity, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b){
        if((object)a == null) return (object)b == null || b.destroyed;
        if((object)b == null) return a.destroyed;
        return ReferenceEquals(a, b);
    }

    public static bool operator !=(Object a, Object b){
        return !(a == b);
    }

    public static GameObject Instantiate(GameObject original){
        return original.Copy();
    }

    public static void Destroy(Object obj, float t = 0f){
        Host.destroys.Add(((GameObject)obj, Host.time + t));
    }

    public static void DontDestroyOnLoad(Object target){
        ((GameObject)target).kept = true;
    }

    public static T FindObjectOfType<T>() where T : Component {
        return Host.Active<T>().FirstOrDefault();
    }
}

public class GameObject : Object {
    public string name;
    public string tag = "Untagged";
    public Transform transform = new Transform();
    internal bool active = true, kept;
    internal List<Component> components = new List<Component>();

    public GameObject(string name){
        this.name = name;
        transform.gameObject = this;
        Host.objects.Add(this);
    }

    public bool activeInHierarchy { get { return active && !destroyed; } }

    public void SetActive(bool value){
        active = value;
    }

    public T AddComponent<T>() where T : Component, new(){
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() where T : Component {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject FindWithTag(string tag){
        return FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public static GameObject[] FindGameObjectsWithTag(string tag){
        return Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    // Instantiate: the copy's components start over, so their Awake and Start run again.
    internal GameObject Copy(){
        GameObject copy = new GameObject(name + "(Clone)");
        copy.tag = tag;
        copy.active = active;
        copy.transform.position = transform.position;
        copy.transform.rotation = transform.rotation;
        foreach(Component component in components){
            Component clone = (Component)component.MemberwiseCopy();
            clone.gameObject = copy;
            if(clone is MonoBehaviour behaviour){
                behaviour.awoken = behaviour.started = false;
            }
            copy.components.Add(clone);
        }
        return copy;
    }
}

public class Component : Object {
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() where T : Component {
        return gameObject.GetComponent<T>();
    }

    internal object MemberwiseCopy(){
        return MemberwiseClone();
    }
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;

    // Rotation is not simulated: a direction comes back as it is.
    public Vector3 InverseTransformDirection(Vector3 direction){
        return direction;
    }
}

public class MonoBehaviour : Component {
    internal bool awoken, started;

    public void StartCoroutine(IEnumerator routine){
        Host.StartCoroutine(this, routine);
    }

    public static void print(object message){
        System.Console.WriteLine(message);
    }
}
}
