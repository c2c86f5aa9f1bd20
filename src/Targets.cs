using UnityEngine;

public class Targets : MonoBehaviour
{
    /// <summary>
    /// The array starts empty and no element is ever stored in it.
    /// </summary>
    GameObject[] target = new GameObject[0];
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i <= transform.childCount; i++) {

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Both cube tags are recognised here, but neither branch does anything.
    /// </summary>
    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "blueCube") {
            
        }
        else if(other.gameObject.tag == "redCube") {

        }
    }
}
