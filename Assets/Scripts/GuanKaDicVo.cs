/*
 * Serializable stage row. Each read of rewardList parses the reward string again.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

[Serializable]
public class GuanKaDicVo
{
	public string id;
	public string name;
	public string npcId;
	public string reward;

	public GuanKaDicVo()
	{
	}

	public List<ResVo> rewardList
	{
		get
		{
			return App.ins.utlMgr.resUtl.parseRes(this.reward);
		}
	}
}
