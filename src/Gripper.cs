using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gripper : MonoBehaviour
{
    bool follow;
    GameObject grabbedCube;
    FollowCursor Cursor;
    // Start is called before the first frame update
    void Start()
    {
        Cursor = FindObjectOfType<FollowCursor>();
    }

    // Update is called once per frame
    void Update()
    {
        // Grabs and drops happen only while the gripper is lowered, that is, while it is not
        // following the cursor.
        follow = Cursor.followCursor;
    }

    private void OnTriggerEnter(Collider other) {
        
        if(!follow) {
           if(other.gameObject.tag == "blueCube" || other.gameObject.tag == "redCube") {
            //altrimenti se ha già messo il cubo e passa sopra al cubo lo lascerebbe
                if(transform.childCount == 0) {
                    grabbedCube = other.gameObject;
                    grabbedCube.transform.parent = transform;
                    // The cube is made kinematic with gravity off so it moves with its parent
                    // instead of falling away.
                    grabbedCube.GetComponent<Rigidbody>().useGravity = false;
                    grabbedCube.GetComponent<Rigidbody>().isKinematic = true;
                    Debug.Log("grab" + grabbedCube.gameObject);
                 }
           }
        
            else if(other.gameObject.tag == "redBox" || other.gameObject.tag == "blueBox") {
                //altrimenti se non ha grabbato il cubo e passa sopra alla box lo rilascerebbe
                if(transform.childCount != 0) {
                    // While the collider is not a trigger, OnTriggerEnter stops firing, so the
                    // cube just released is not grabbed again as the gripper rises.
                    transform.GetComponent<BoxCollider>().isTrigger = false;
                    Debug.Log("drop");
                    // Physics is restored before unparenting, so the cube drops into the box.
                    transform.GetChild(0).GetComponent<Rigidbody>().useGravity = true;
                    transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;
                    // Child 0 is the held cube. The childCount check above ensures that it exists.
                    transform.GetChild(0).parent = null;
                    StartCoroutine(ReactivateTrigger());
                }
            }    
        }
    }
    private IEnumerator ReactivateTrigger() {
        yield return new WaitForSeconds(2f);
        transform.GetComponent<BoxCollider>().isTrigger = true;
    }

}
