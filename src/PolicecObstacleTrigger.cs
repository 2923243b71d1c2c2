/*
 * Drives a police obstacle that reacts to contacts by exploding, being knocked flying, burning, or
 * letting the bike pass. Which happens depends on the other object's tag or name and on the
 * player's skill flags. Every launch branch unfreezes this body and its parent's second child,
 * stores random impulse values and sets isBomb. After that, FixedUpdate pushes both pieces each
 * physics step until Destroy removes this object. Rewards go through the reward manager's
 * CrashObstacles, and most branches also raise destoryCar. OnTriggerExit makes the collider solid
 * again once the bike leaves.
 */
using UnityEngine;

/// <summary>
///surroundings
///1 可以碰撞摩托车的物体 放在   surroundings   石凳  灯笼  电视机 米箱子
///2  可以被玩家推动的物体    放在   surroundings        凳子  灯箱 垃圾桶 图片 菜箱子
///3  可以碰撞摧毁车辆的物体 放在   surroundingsForCar   石块  盒子 一次性碗
///4 被车辆碰撞的物体         放在   surroundingsForCar   梯子  凳子 十字架 招牌 路灯 油桶
///5                         放在   surroundings          路灯 树
/// </summary>
public class PolicecObstacleTrigger : MonoBehaviour
{
    /// <summary>
    /// Set by the destroy branches and never cleared. FixedUpdate reads it to keep pushing the
    /// pieces.
    /// </summary>
    bool isBomb;    //是否爆炸了  

    //随机爆炸方向值
    float randomPositionX;
    /// <summary>
    /// Impulse components chosen at hit time come from Unity's integer Random.Range, whose upper
    /// bound is excluded. So Range(-2, 2) yields -2 to 1, and Range(8, 10) yields 8 or 9.
    /// </summary>
    float randomPositionY;
    float randomPositionZ;
    float randomRotationX;
    float randomRotationY;
    float randomRotationZ;

    //碎片车
    Transform carObj;
    //碎片car的原始位置
    private Vector3 carObjLocalPosition;  //碎片
    private Vector3 luzhangLocalPosition;//完整
  
    private AudioSource audioSource;
   
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void FixedUpdate()
    { 
        // The impulses are applied again on every physics step, not once, so both pieces keep
        // gaining speed and spin until this object is destroyed. Each branch assigns carObj before
        // it sets isBomb, and this step relies on that order.
        if (isBomb)
        {  
                gameObject.rigidbody.AddForce(new Vector3(randomPositionX, randomPositionY, randomPositionZ), ForceMode.Impulse);
                gameObject.rigidbody.AddTorque(new Vector3(randomRotationX, randomRotationY, randomRotationZ), ForceMode.Impulse);
               
                // carObj gets the same push shifted by -1 on X and Z, so the two pieces separate.
                // With X = 1 and Z = 0, this object gets (1, 0.5, 0) and carObj gets (0, 0.5, -1).
                carObj.gameObject.rigidbody.AddForce(new Vector3(randomPositionX - 1, randomPositionY, randomPositionZ - 1), ForceMode.Impulse);
                carObj.gameObject.rigidbody.AddTorque(new Vector3(randomRotationX - 1, randomRotationY, randomRotationZ - 1), ForceMode.Impulse);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // Boss 6's skill reaches the obstacle as a trigger contact. The obstacle explodes with
        // small launch values between -2 and 1 and a Y push of 0.5.
        if (col.gameObject.tag.Equals(ElementTag.Boss6Skill.ToString()))
        {
            // Turning this collider into a trigger stops it from blocking the bike and from
            // raising further OnCollisionEnter calls while it flies off.
            transform.GetComponent<BoxCollider>().isTrigger = true;
            // Requires an Item/baozha prefab in a Resources folder. It is spawned at the
            // obstacle's position with no rotation.
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
           
            //这个警察到玩家时 会发生碰撞的位置  可以产生碎片
            carObj = transform.parent.GetChild(1);
            //事件碰撞后 会往上飞起来
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            // Requires the parent to have at least two children, the second with a Rigidbody.
            // Clearing the constraints lets both pieces move and rotate freely under the impulses.
            carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = Random.Range(-2, 2);
            randomPositionY = 0.5f;
            randomPositionZ = Random.Range(-2, 2);
            randomRotationX = Random.Range(-2, 2);
            randomRotationY = Random.Range(-2, 2);
            randomRotationZ = Random.Range(-2, 2);
            isBomb = true;
            ComponentFactory.soundEffect.Boom();
            // The object is removed four seconds later. carObj is a sibling and is not destroyed
            // by this call.
            Destroy(gameObject, 4f);
            //奖励
            ComponentFactory.gamePlayModel.destoryCar++;
            ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
        }
    }

    void OnCollisionEnter(Collision col)
    {
        //防护盾技能
        if (col.gameObject.tag == ElementTag.Daodan.ToString() || col.gameObject.tag == ElementTag.Boss2Skill.ToString())
        {
            // An object tagged Daodan or Boss2Skill that hits the obstacle is destroyed, and the
            // obstacle explodes the same way as for boss 6.
            Destroy(col.gameObject);
            transform.GetComponent<BoxCollider>().isTrigger = true;
            GameObject.Instantiate(Resources.Load("Item/baozha"), transform.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
           
            //这个警察到玩家时 会发生碰撞的位置  可以产生碎片
            carObj = transform.parent.GetChild(1);
            //事件碰撞后 会往上飞起来
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
            randomPositionX = Random.Range(-2, 2);
            randomPositionY = 0.5f;
            randomPositionZ = Random.Range(-2, 2);
            randomRotationX = Random.Range(-2, 2);
            randomRotationY = Random.Range(-2, 2);
            randomRotationZ = Random.Range(-2, 2);
            isBomb = true;
            ComponentFactory.soundEffect.Boom();
            Destroy(gameObject, 4f);
            // Both tags cause the explosion, but only a Daodan hit, or a Boss2Skill hit while the
            // bike's isUsedBoss2Skill is set, pays the reward.
            if (col.gameObject.tag == ElementTag.Daodan.ToString())
            {
                //奖励
                ComponentFactory.gamePlayModel.destoryCar+=1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
            }
            else if (ComponentFactory.motoManager.motoControl.isUsedBoss2Skill)
            {
                if (col.gameObject.tag == ElementTag.Boss2Skill.ToString())
                {
                    //奖励
                    ComponentFactory.gamePlayModel.destoryCar+=1;
                    ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
                }
            }
        }
        else
        {
            // With isN2O or the boss 3 skill active, bike contact throws the obstacle far forward:
            // Z is 8 or 9, X is -6 to 5, Y is 3, and spin is -10 to 9 per axis. The return stops
            // the later branches from handling the same contact; other objects fall through to
            // them.
            if (ComponentFactory.motoManager.motoControl.isN2O || ComponentFactory.motoManager.motoControl.isUsedBoss3Skill )
            {
                if (col.gameObject.tag == ElementTag.MotorControl.ToString())
                {
                    //音效
                    ComponentFactory.soundEffect.N2oCollision();
                    gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    carObj = transform.parent.GetChild(1);
                    //车爆会往上面飞出去
                    gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    randomPositionX = Random.Range(-6, 6);
                    randomPositionY = 3f;
                    randomPositionZ = Random.Range(8, 10);
                    randomRotationX = Random.Range(-10, 10);
                    randomRotationY = Random.Range(-10, 10);
                    randomRotationZ = Random.Range(-10, 10);
                    isBomb = true;
                    Destroy(gameObject, 4f);
                    //奖励
                    ComponentFactory.gamePlayModel.destoryCar+=1;
                    ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
                    return;
                  }
            }
            // Boss 5's skill on the bike gives the same strong launch and reward. This branch is
            // reached only when the isN2O/boss 3 branch did not return.
            if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()) && ComponentFactory.motoManager.motoControl.isUsedBoss5Skill)////boss5   一秒爆炸/撞翻
            {
                    //音效
                    ComponentFactory.soundEffect.N2oCollision();
                    gameObject.GetComponent<BoxCollider>().isTrigger = true;
                    //这个警察到玩家时 会发生碰撞的位置  可以产生碎片
                    carObj = transform.parent.GetChild(1);
                    //事件碰撞后 会往上飞起来
                    gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                    randomPositionX = Random.Range(-6, 6);
                    randomPositionY = 3f;
                    randomPositionZ = Random.Range(8, 10);
                    randomRotationX = Random.Range(-10, 10);
                    randomRotationY = Random.Range(-10, 10);
                    randomRotationZ = Random.Range(-10, 10);
                    isBomb = true;
                    Destroy(gameObject, 4f);
                    //奖励
                    ComponentFactory.gamePlayModel.destoryCar += 1;
                    ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
               }
            else if (col.gameObject.name == "BossAndMoto5(Clone)" && col.gameObject.GetComponent<Boss5Skill>().isUsed)       //对撞型碰撞   
            {
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
                // A boss 5 clone with its skill in use knocks the obstacle up with Y 3 and a fixed
                // Z of 2, since Range(2, 2) returns 2. The launch is skipped when this obstacle is
                // the car manager's lastObj, but the reward below is still paid in that case.
                if (ComponentFactory.carManager.lastObj.GetInstanceID() != gameObject.GetInstanceID())
                {
                      carObj = transform.parent.GetChild(1);
                      gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                      carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                      randomPositionX = Random.Range(-2, 2);
                      randomPositionY = 3f;
                      randomPositionZ = Random.Range(2, 2);
                      randomRotationX = Random.Range(-2, 2);
                      randomRotationY = Random.Range(-2, 2);
                      randomRotationZ = Random.Range(-2, 2);
                      isBomb = true;
                      Destroy(gameObject, 4f);
                  
                }
                    //奖励
                ComponentFactory.gamePlayModel.destoryCar += 1;
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
            }
            else if (ComponentFactory.carManager.isHidden)
            {
                 // While hidden, the bike only turns the obstacle into a trigger so it passes
                 // through. Nothing is destroyed or rewarded, and OnTriggerExit makes the obstacle
                 // solid again afterwards.
                 if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
                 {
                   gameObject.GetComponent<BoxCollider>().isTrigger = true;
                  }
            }
            else if(ComponentFactory.motoManager.motoControl.isUsedBoss4Skill)        //boss4  碰撞燃烧
            {
                // Boss 4's skill activates the parent's first child and removes this object after
                // one second, with no launch. Bounty is paid, but destoryCar is not increased.
                if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
               {
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
                //一定建制不匹配 不会销毁飞出去
                transform.parent.GetChild(0).gameObject.SetActive(true);
                Destroy(gameObject, 1);
                //奖励
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), true);
              }
            }
            else if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
            {
               
                // Plain bike contact with no skill launches the obstacle like the isN2O case. It
                // calls CrashObstacles with false and leaves destoryCar unchanged.
                gameObject.GetComponent<BoxCollider>().isTrigger = true;
                //这个警察到玩家时 会发生碰撞的位置  可以产生碎片
                carObj = transform.parent.GetChild(1);
                //事件碰撞后 会往上飞起来
                gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                carObj.gameObject.rigidbody.constraints = RigidbodyConstraints.None;
                randomPositionX = Random.Range(-6, 6);
                randomPositionY = 3f;
                randomPositionZ = Random.Range(8, 10);
                randomRotationX = Random.Range(-10, 10);
                randomRotationY = Random.Range(-10, 10);
                randomRotationZ = Random.Range(-10, 10);
                isBomb = true;
                Destroy(gameObject, 4f);
                //奖励
                ComponentFactory.gamePlayModel.bounty += ComponentFactory.rewardManger.CrashObstacles(RewardType.PoliceObstacle.ToString(), false);
            }
       }
    }
	/// <summary>
	/// Raises the trigger exit event.
	/// </summary>
	/// <param name="col">Col.</param>
    void OnTriggerExit(Collider col)
    {
        // Any branch that set isTrigger is undone here when the bike leaves, which is what makes
        // the hidden pass-through temporary.
        if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            gameObject.GetComponent<BoxCollider>().isTrigger = false;
        }
    }
}
