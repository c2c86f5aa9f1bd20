using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxScript : MonoBehaviour
{
    public bool Red;
    string tag;
    ScoreManager SM;
    // The cubes this box has counted, so a cube that enters again is not scored twice.
    List<GameObject> counted = new List<GameObject>();
    public GameObject Score;
    // Start is called before the first frame update
    void Start()
    {
        // Score must be set in the inspector to an object that carries a ScoreManager.
        SM = Score.GetComponent<ScoreManager>();
        // Red selects the one cube tag this box counts; cubes with any other tag are ignored.
        if(Red == true) {
            tag = "redCube";
        }
        else {
            tag = "blueCube";
        }
    }

    //INCASO CHE OBSTACLE NON SIA un Trigger dovrai inserire l'evento nell'invisible wall
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == tag && !counted.Contains(other.gameObject)) {
            counted.Add(other.gameObject);
            // Making the box solid lets the cube rest inside it, and stops further trigger entries
            // while the point is pending.
            transform.GetComponent<BoxCollider>().isTrigger = false;
            Debug.Log("point1");
            StartCoroutine(ReactivateTrigger());
        }
    }
    /// <summary>
    /// The point is counted only after the 2 second wait, and then the box goes back to being a
    /// trigger.
    /// </summary>
    private IEnumerator ReactivateTrigger() {
        yield return new WaitForSeconds(2f);
        transform.GetComponent<BoxCollider>().isTrigger = true;
        SM.UpdateScore();
    }
}
