using UnityEngine;

public class Daodan : MonoBehaviour {
	
	float oriZ;
	float daodanspeed=15;
	bool isGo=false;

	float gameTime;
	float destoryTime=8f;

	// Use this for initialization
	void Start () {
		gameTime=Time.time;
		//飞弹出现的位置也是相对于摩托车
		Vector3 motoPos=ComponentFactory.motoManager.motoControl.GetCurPosition();
		transform.position=new Vector3(motoPos.x,transform.position.y,motoPos.z+2);
		// Read after the move above, so the launch distance of 5 is counted from the bike and not
		// from the spawn z.
		oriZ=transform.position.z;
	}
	// Update is called once per frame
	void Update () {
		if(Time.time-gameTime>destoryTime)
			GameObject.Destroy(gameObject);
	}
	

	void FixedUpdate(){
		if(isGo==false)
		{
			// Before launch it moves 4 per second faster than the bike, after launch 15 faster.
			// With the bike at 30 that gives 34, then 45.
			if(Mathf.Abs(oriZ-transform.position.z)>5f)//真实发射
			{
				transform.GetComponentInChildren<ParticleEmitter>().emit=true;
				transform.GetComponent<BoxCollider>().isTrigger=false;
				isGo=true;
			}
			transform.rigidbody.velocity=new Vector3(0,0,ComponentFactory.motoManager.motoControl.currentSpeed+4);
		}	
		
		if(isGo==true)
		{
			transform.rigidbody.velocity=new Vector3(0,0,ComponentFactory.motoManager.motoControl.currentSpeed+daodanspeed);
		}
	}	
}
