/*
 * Drives the flock: each frame Update reads the mouse button and either lifts the leading bird up
 * and forward or lets it sink down and forward, moving its Rigidbody2D by upSpeed or downSpeed.
 * After each move, LastBirdOver looks through the birds registered in BirdsLocations and may
 * recruit one lying just behind the current tail into FlyLocations. It then starts one
 * JoinTheBirds step per member, so each member follows the one ahead of it. Other scripts share
 * this state through the static instance: they set the top-contact flag, read canCount and the
 * attack delay, and report hit birds through DestroyFlyingBird.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game: MonoBehaviour{

    public GameObject LeadingBird, TutorialCanvas;
    public Text TimeAlapsed;
    /// <summary>
    /// Tail of the flock. Recruitment distance is measured from it, and it starts as the leading
    /// bird.
    /// </summary>
    GameObject LastBird;
    private bool birdsTochedTopColider;
    private bool LeadingBirdCanFly;
    public GameObject FirstPole;
    public bool canCount;
    /// <summary>
    /// Birds that registered themselves when they started and have not joined yet. A bird leaves
    /// this list when it is recruited.
    /// </summary>
    List<GameObject> BirdsLocations = new List<GameObject>();
    /// <summary>
    /// Flock members in follow order: member i chases member i-1, and member 0 chases the leading
    /// bird.
    /// </summary>
    List<GameObject> FlyLocations = new List<GameObject>();
    public Transform AttackingBirdDirection;
    float stageHeight; 
    float duration = 1;
    float NewZoom;
    float AttackAgression;
    public float zoomSpeed;
    bool BirdStartFlying;
    bool FirstBirdIsLow;
    bool LastBirdLeft;
    public int numOfBirds;
    Rigidbody2D leadingBody;
    Animator leadingAnimator;
    private float elapsed =0;
    public static Game instance {get; private set;}
    bool isBirdUp;
    public float upSpeed;
    [SerializeField]
    private float downSpeed;
    
    private void Awake(){

        if(instance != null){
            Debug.LogError("Singleton violation");
            return;
        }

        instance = this;
    }

    private void Start(){
        // BirdUp and BirdDown move by fixed steps per frame, so this rate sets how fast the leader
        // travels.
        Application.targetFrameRate = 45;
        LastBird = LeadingBird;
        LeadingBirdCanFly = false;
        // Full visible height of the orthographic camera, which is twice its half-height size;
        // RetriveHeigth hands it out.
        stageHeight = 2f * Camera.main.orthographicSize;
        NewZoom = Camera.main.orthographicSize;
        leadingBody = LeadingBird.GetComponent<Rigidbody2D>();
        leadingAnimator = LeadingBird.GetComponent<Animator>();
        
    }
    
    private IEnumerator SmoothZoom(){
        while(elapsed <= 1){
            Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, NewZoom ,elapsed);
            elapsed += Time.deltaTime / duration;
            yield return new WaitForSeconds(0.01f);
        }
    }

    private void Update(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.Quit();
        }
            //if gamebutton is pressed and the Leading bird does not touch top collider and game button was not pressed
        if(Input.GetMouseButton(0) && !birdsTochedTopColider && !isBirdUp){
            isBirdUp = true;
            BirdUp();
            
            // The first press ends the tutorial and starts the timer through canCount. It also
            // makes the leading body kinematic, so gravity stops pulling it and only MovePosition
            // moves it.
            if(!LeadingBirdCanFly){
                LeadingBirdCanFly = true;
                leadingBody.isKinematic = true;
                RemoveTotorial();
            }

            
            //if leadingBird can fly
        }else  if(LeadingBirdCanFly){
            // This branch also runs while the button is held after the top was touched. Clearing
            // the flag here lets the next frame lift again, so at the top the leader alternates
            // between rising and falling steps.
            SetBirdsTochedTopColider(false);
            BirdDown();
            
        
        }

        // Once only the leading bird is left, it drifts left 0.1 units per frame.
        if(LastBirdLeft){
            LeadingBird.transform.position -= Vector3.right * 0.1f;
        }


    }

    private void BirdUp(){
        if (LastBirdLeft) return;

        
            // This flag makes the following LastBirdOver switch every member's collider to a
            // trigger.
            BirdStartFlying = true;
            // Steps diagonally: with upSpeed 0.1, a bird at (2, 1) moves to (2.1, 1.1).
            Vector2 newPos = new Vector2(LeadingBird.transform.position.x + upSpeed, LeadingBird.transform.position.y + upSpeed);
            leadingAnimator.SetBool("Fly", true);
            leadingBody.MovePosition(newPos);
            LastBirdOver();
        

        isBirdUp = false; 
    }

    private void BirdDown(){
        Vector2 newPos = new Vector2(LeadingBird.transform.position.x + downSpeed, LeadingBird.transform.position.y - downSpeed);
        
        leadingAnimator.SetInteger("Random", Random.Range(0, 4));
        leadingBody.MovePosition(newPos);
        // Every downward step marks the leader low, the state LastBirdOver needs before it
        // recruits. A recruit clears it, so at most one bird joins per step.
        SetBirdIsLow(true);
        LastBirdOver();
    }


    private void LastBirdOver(){

        if(BirdStartFlying){
            foreach(GameObject location in FlyLocations){
                location.GetComponent<Collider2D>().isTrigger = true;
            }
            BirdStartFlying = false;
        }

        GameObject joinedBird = null;
    
        // A bird joins when it is behind the tail by less than the flock size in units, with a
        // minimum of 1. With 3 members, a bird 2.5 units behind joins and one 3.5 units behind
        // does not.
        foreach(GameObject location in BirdsLocations){

            if(FirstBirdIsLow && location != null){     
                if(LastBird.transform.position.x >= location.transform.position.x){           
                    
                    if(LastBird.transform.position.x - location.transform.position.x < 1 * (FlyLocations.Count <= 0 ? 1 : FlyLocations.Count)){
                        FlyLocations.Add(location);

                        for(int i = 0; i < FlyLocations.Count; i++){
                            joinedBird = location;
                        }

                        // The recruit becomes the new tail, and the next recruit is measured from
                        // it.
                        LastBird = location;
                        SetBirdIsLow(false);
                        break;
                    }else{
                        FlyLocations.Remove(location);
                    }
                }
            }
             
        }

        // Removing after the loop leaves BirdsLocations unchanged while foreach walks it.
        if(joinedBird != null){
            BirdsLocations.Remove(joinedBird);
        }

        // JoinTheBirds moves a bird once and ends. Steady following comes from this loop starting
        // a fresh step for every member on every up or down move.
        for(int i = 0; i < FlyLocations.Count; i++){
            StartCoroutine(JoinTheBirds(i));
        }
        


    }
    
    


    /// <summary>
    /// Moves member index one step toward the bird ahead of it: member 0 toward the leading bird,
    /// member i toward member i-1.
    /// </summary>
    private IEnumerator JoinTheBirds(int index){
        GameObject second = LastBird;

        if(index < FlyLocations.Count && index >=0){
             second = FlyLocations[index];
        }else if(index >= 0){
             // An index past the end falls back to the last member, or to the lead bird when none is
             // left, and makes it LastBird, which happens when the removed bird was the tail.
             second = index >= 1 ? FlyLocations[index -1] : LeadingBird;
            LastBird = second;
        }
            

        GameObject first = LeadingBird;

        if(index >= 1){
            first = FlyLocations[index -1];
        } 

        
            
        Vector2 leaderPosition = new Vector2(first.transform.position.x ,first.transform.position.y );

        // Each call moves the bird a small random fraction (1.4 to 1.8 times deltaTime) of the way
        // to its leader.
        second.GetComponent<Rigidbody2D>().isKinematic = true;
        second.transform.position = Vector2.Lerp(
            second.transform.position, 
            leaderPosition, 
            Time.deltaTime * Random.Range(1.4f, 1.8f) 
            );

         // The Fly animation is set unless the bird's local velocity points exactly straight down.
         if(second.transform.InverseTransformDirection(second.GetComponent<Rigidbody2D>().velocity) != -Vector3.up){
             second.GetComponent<Animator>().SetBool("Fly", true);
         }
       

        yield return null;
    }

    

    public bool DoBirdsTochedTopColider(){
        return birdsTochedTopColider;
    }


    public void SetBirdIsLow(bool birdIsLow){
        FirstBirdIsLow = birdIsLow;
    }
    public bool IsBirdLow(){
        return FirstBirdIsLow;
    }
    
    public float RetriveHeigth(){
        return stageHeight;
    }

    public float RetriaveAttackAgression(){
        return AttackAgression;
    }

    public void SetAttackAgression(float newAgression){
        AttackAgression = newAgression;
    }

    public void SetBirdsTochedTopColider(bool BirdColidingWithTop){
        birdsTochedTopColider = BirdColidingWithTop;
    }

    public bool CanLeadingBirdFly(){
        return LeadingBirdCanFly;
    }

    public void SetLeadingBirdCanFly(bool canFly){
        LeadingBirdCanFly = canFly;
    }

    public GameObject LeadingBirdObject(){
        return LeadingBird;
    }

    public List<GameObject> GetFlyingBirdsLocations(){
        return FlyLocations;
    }

    public bool IsOnlyLastBirdLeft(){
        return LastBirdLeft;
    }

    public List<GameObject> BirdsLocationsList(){
        return BirdsLocations;
    }

    /// <summary>
    /// A hit on a bird tagged "bird" only counts while FlyLocations holds a single entry. It then
    /// saves the time text, turns off every pole's collider and sets LastBirdLeft. Any other bird
    /// only counts if TochTheCable saw it move horizontally in its last frame; it is then knocked
    /// left and removed.
    /// </summary>
    public void DestroyFlyingBird(GameObject Bird, GameObject AttackingBird){
        if(Bird.tag == "bird"){
            if(FlyLocations.Count == 1){
                ApplicationModel.currentTime = TimeAlapsed.text;
                Bird.transform.rotation = AttackingBird.transform.rotation;
                GameObject[] poles = GameObject.FindGameObjectsWithTag("Pole");
                for(int i = 0; i < poles.Length; i++){
                    poles[i].GetComponent<BoxCollider2D>().enabled = false;
                 }

                LastBirdLeft = true;
                FlyLocations.Remove(Bird);
            }else{
                return;
            }
        }else{
        if(Bird.GetComponent<TochTheCable>().xVelocity != 0){
            int indexOfHitBird = FlyLocations.IndexOf(Bird);
            Bird.transform.rotation = AttackingBird.transform.rotation;
             Bird.GetComponent<Rigidbody2D>().velocity = Vector2.left *2;
            FlyLocations.Remove(Bird);
            // Running one step on the freed index pulls the bird that now holds that index toward
            // the one ahead of it.
            StartCoroutine(JoinTheBirds(indexOfHitBird));
        }else{
            return;
        }
        
        }
    }

    void RemoveTotorial(){
        canCount = true;
        TutorialCanvas.GetComponent<Animator>().SetBool("start", true);
    }



    
    
}
