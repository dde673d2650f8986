/*
 * Spawns attacking birds in waves from a pool at the right edge of the camera view. SpawnWaves
 * releases birdNum birds per wave at random heights with short random gaps, then waits for the
 * attack-aggression delay held by Game. Update keeps the borders in step with the moving camera,
 * so spawn points follow it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GenerateWind : Pooler {
    Camera mainCamera;
    float BirdHeigth;
    Transform AttackingBirdPrefab;
    bool canCreateAttackingBirds = true;
    float ScreenHeigth;
    public float TopOfscreen;
    int countBadZone;
    float stageHeight,
            rightBorder,
            topBorder;

    int waveNum = 0;
    int birdNum = 1;


    float dist;

    void Start(){
        mainCamera = Camera.main;
        // Depth from the camera to this spawner, so ViewportToWorldPoint returns points at this
        // object's depth.
        dist = (transform.position - mainCamera.transform.position).z;
        stageHeight = 2f * mainCamera.orthographicSize;
        canCreateAttackingBirds =true;
        rightBorder = mainCamera.ViewportToWorldPoint(new Vector3(1, 0, dist)).x;
        topBorder = mainCamera.ViewportToWorldPoint(new Vector3(0, 1, dist)).y;

        StartCoroutine(SpawnWaves());
    }

    void Update(){
        dist = (transform.position - mainCamera.transform.position).z;
        rightBorder = mainCamera.ViewportToWorldPoint(new Vector3(1, 0, dist)).x;
        topBorder = mainCamera.ViewportToWorldPoint(new Vector3(0, 1, dist)).y;
    }
    IEnumerator SpawnWaves()
    {
        AttackingBirdPrefab = pooledObject.transform;
        while (canCreateAttackingBirds)
        {
            for (int i = 0; i < birdNum; i++)
            {//create bird
                // The range spans the top five eighths of the view: with stageHeight 8, from 5 units
                // below the top border up to it.
                BirdHeigth = Random.Range(topBorder - (stageHeight/2 + stageHeight/8), topBorder);
                // A random float almost never equals the camera height exactly, so countBadZone
                // keeps climbing and every fifth bird is placed at mid-view height.
                if (BirdHeigth != mainCamera.transform.position.y) //If created bird is not on the stage heigth
                {
                    countBadZone++;
                }
                else{
                    countBadZone = 0;
                }

                if(countBadZone >= 5){//If there is lot of bad zones create bird on center
                    GameObject AttackingBird = getPooledObject();
                    AttackingBird.transform.position = new Vector3(rightBorder, topBorder - (stageHeight/2));
                    AttackingBird.transform.rotation = AttackingBirdPrefab.rotation;
                    // Position and rotation are set while the pooled bird is still inactive, and
                    // it is only activated after the frame ends.
                    yield return new WaitForEndOfFrame();
                    AttackingBird.SetActive(true);
                    countBadZone = 0;
                }else{
                    GameObject AttackingBird = getPooledObject();
                    AttackingBird.transform.position = new Vector3(rightBorder, BirdHeigth);
                    AttackingBird.transform.rotation = AttackingBirdPrefab.rotation;
                    yield return new WaitForEndOfFrame();
                    AttackingBird.SetActive(true);
                   
                }
              
                yield return new WaitForSeconds(Random.Range(0.1f, 0.5f));
                
            }
            if(Game.instance.canCount){
                waveNum++;
            }
            
            
            // Integer division: waves 0 to 7 give 1 bird after the floor below, waves 8 to 11 give
            // 2, and waves 12 to 15 give 3.
            birdNum = waveNum/4;

            if(birdNum <1){
                birdNum = 1;
            }
            yield return new WaitForSeconds(Game.instance.RetriaveAttackAgression());
            yield return null;
        }
        yield return null;
    }
}
