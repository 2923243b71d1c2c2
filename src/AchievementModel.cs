/*
 * Holds one achievement's data as plain properties: a description, a limit, gift amounts per item
 * kind, and finish, add and receive flags.
 */
using UnityEngine;

public class AchievementModel{
	 public string cn_desc{get;set;}
	 public int limit{get;set;}
	 public string gift_desc{get;set;}
	 public int gift_coins{get;set;}
	 public int gift_xitieshi{get;set;}
	 public int gift_huanying{get;set;}
	 public int gift_danqi{get;set;}
	 public int gift_daodan{get;set;}
	 public int gift_qiyou{get;set;}
	 public bool isFinish{get;set;}
	 public string name{get;set;}
	 public bool is_add{get;set;}
	 public bool isReceive{get;set;}
}
