/*
 * Destroys its own GameObject removeTime seconds after the component starts.
 */
using UnityEngine;

public class DestoryObj : MonoBehaviour {

    public float removeTime;
    
    void Start () {
        Destroy(this.gameObject, removeTime);
    }
    
    void Update () {
        
    }
}
