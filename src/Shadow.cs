/*
 * Resets world rotation to 90 degrees on X every physics step.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

    void FixedUpdate () {
        transform.rotation = Quaternion.Euler(new Vector3(90,0,0));

    }
}
