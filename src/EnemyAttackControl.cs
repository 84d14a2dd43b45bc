/*
 * Runs an enemy's repeating attack. After a three-second delay, it rolls a hit chance every second
 * in a tournament or every three seconds otherwise. It hits the hero for AttackPoint when the roll
 * succeeds and the hero is not moving.
 */
using UnityEngine;

public class EnemyAttackControl : GageControl{
	[HideInInspector]
	public long AttackPoint;
	public HeroControl heroControl;
	[HideInInspector]
	public bool NowAttack;
	float attackSpeed = 2.5f;
	
	public void AttackStart()
	{
		NowAttack = true;
		if(GameControl.balanceMode)
		{
			attackSpeed *= 3.0f;
		}
		if(TournamentData.NowTournament)
		{
			InvokeRepeating("AttackHero", 3.0f,1.0f);
		}else
		{
			InvokeRepeating("AttackHero", 3.0f,3.0f);
		}
	}
	
	public void StopAttack()
	{
		NowAttack = false;
		// Cancelling stops the repeating rolls that AttackStart set up.
		CancelInvoke("AttackHero");
		
	}
	
	
	void AttackHero()
	{
		int percent = 20;
		int currentStage = (int)GameData.CurrentStage;
		
		if(currentStage > 100)
		{
			percent = 30;
		}
		if(currentStage > 300)
		{
			percent = 35;
		}
		if(currentStage > 400)
		{
			percent = 40;
		}
		if(currentStage > 500)
		{
			percent = 45;
		}
		if(currentStage > 600)
		{
			percent = 50;
		}
		if(currentStage > 700)
		{
			percent = 55;
		}
		if(currentStage > 800)
		{
			percent = 60;
		}
		if(currentStage > 900)
		{
			percent = 65;
		}
		if(currentStage > 1000)
		{
			percent = 70;
		}
		if(TournamentData.NowTournament)
		{
			percent = 100;
		}
		if(ChanceCalculate.Chance(percent) && heroControl.moveCharacter == false)
		{
			heroControl.Hit(AttackPoint);
		}			
	}
}
