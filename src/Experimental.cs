using UnityEngine;

/// <summary>
/// Empty component, so attaching it to an object adds no behaviour.
/// </summary>
public class Experimental : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
