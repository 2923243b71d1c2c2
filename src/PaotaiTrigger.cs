/*
 * While the motorcycle stays inside this trigger, it turns the sibling "paotai" turret toward the
 * rider, turns on the turret's particle emitter and calls YunChaoSlow with a side code. Leaving
 * the trigger turns the emitter off.
 */
using UnityEngine;

public class PaotaiTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 摩托车进入炮弹区域
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            float xOffset = transform.position.x - col.gameObject.transform.position.x;
            float zOffset = transform.position.z - col.gameObject.transform.position.z;

            // Atan only gives -90..90 degrees, so the side test below adds 180 where needed to
            // point the turret the right way. 57.2957795 is degrees per radian. For example,
            // offsets of 3 and 3 give 45°.
            float radian = Mathf.Atan(xOffset / zOffset);
            float rotationY = radian * 57.2957795f;
            float rotationValue = 0;
            if (col.gameObject.transform.position.x <= transform.parent.transform.position.x)
            {
                if (rotationY >= 0)
                { 
                    rotationValue = rotationY;
                }
                else
                {
                    rotationValue = 180+rotationY;
                }
                
            }
            else
            {
                if (rotationY >= 0)
                {
                    rotationValue = 180 + rotationY;
                }
                else
                {
                    rotationValue = rotationY;
                }
                
            }
            int num = 0;
            // The side code is 1 when the rider is within 1 unit of the parent's X, 2 when the
            // rider is at lower X, and 3 when the rider is at higher X.
            if (Mathf.Abs(col.gameObject.transform.position.x - transform.parent.transform.position.x) < 1)
            {
                num = 1;
            }
            else if (col.gameObject.transform.position.x < transform.parent.transform.position.x)
            {
                num = 2;
            }
            else if (col.gameObject.transform.position.x > transform.parent.transform.position.x)
            {
                num = 3;
            }

            Transform tM = transform.parent.FindChild("paotai").transform;
            tM.rotation = Quaternion.Euler(new Vector3(0, rotationValue, 0));

            transform.parent.FindChild("paotai").GetChild(0).GetChild(0).GetComponent<ParticleEmitter>().emit = true;

            ComponentFactory.motoManager.motoControl.YunChaoSlow(num);
            
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            // Only the emitter is turned off. The turret keeps its last rotation.
            transform.parent.FindChild("paotai").GetChild(0).GetChild(0).GetComponent<ParticleEmitter>().emit = false;
        }
    }
}
