/*
 * Handles a pickup package. On contact with the rider's collider, it rolls a weighted item, starts
 * that item's effect on the rider, counts it in the play statistics, and removes the package. Any
 * package still present while magic state is on is destroyed in Update.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class PackageTrigger : MonoBehaviour {

    void Start()
    {
    }

	
	void Update () 
    {
        if (Config.isMagic)
        {
            Destroy(gameObject);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(ElementTag.MotorControl.ToString()))
        {
            GetItem();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Each item starts its effect on motoControl and adds one to its per-run counter; Aim and N2o
    /// also play a sound.
    /// </summary>
    private void GetItem()
    {
        //获得道具
        switch (GetItemCategory())
        {
            case "Aim":
                ComponentFactory.motoManager.motoControl.StartDaoDan();
                ComponentFactory.soundEffect.LunchMissile();
                ComponentFactory.gamePlayModel.daodanCount++;
                break;
            case "Magnetic":
                ComponentFactory.motoManager.motoControl.StartXitieshi();
                ComponentFactory.gamePlayModel.xitieshiCount++;
                break;
            case "Phantom":
                ComponentFactory.motoManager.motoControl.StartHidden();
                ComponentFactory.gamePlayModel.yinshenCount++;
                break;
            case "N2o":
                ComponentFactory.motoManager.motoControl.StartN2O();
                ComponentFactory.soundEffect.UsedN2o();
                ComponentFactory.gamePlayModel.danqiCount++;
                break;
        }
    }

    /// <summary>
    /// Rolls 0..199: Aim takes 0..140 (141 values), Magnetic 141..180 (40), Phantom 181..190 (10)
    /// and N2o 191..199 (9), since 200 is never drawn. The result is also stored in
    /// Config.itemType.
    /// </summary>
    private string GetItemCategory()
    {
        //初始值  
        List<CandidatePair> CandidateList = new List<CandidatePair>(){
            new CandidatePair() {Value = ItemType.Aim.ToString(), Min = 0 , Max = 140},
            new CandidatePair() {Value = ItemType.Magnetic.ToString(), Min = 141 , Max = 180},
            new CandidatePair() {Value = ItemType.Phantom.ToString(), Min = 181 , Max = 190},
            new CandidatePair() {Value = ItemType.N2o.ToString(), Min = 191 , Max = 200},
        };

        while (true)
        {
            //随机得到数值  
            var Rand = Guid.NewGuid().GetHashCode() % 200;
            // Negative remainders from the Guid hash are retried.
            if (Rand < 0) continue;
            //匹配范围  
            var pairs = from cp in CandidateList
                        where (Rand >= cp.Min && Rand <= cp.Max)
                        select cp.Value;
            //赋值  
            Config.itemType = pairs.First<string>();
            // The query runs again here, but Rand is fixed, so it yields the same value.
            return pairs.First<string>();
        }
    }

    private class CandidatePair
    {
        public string Value { get; set; }
        // 此面值出现的最小获取率
        public int Min { get; set; }
        // 此机型出现的最大获取率
        public int Max { get; set; }
    }
}
