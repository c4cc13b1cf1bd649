/*
 * Plain data records that describe each animation. AnimationParaBase holds the clip name, kind,
 * speed, difficulty and start and end frames, and each subclass adds data for its own kind. The
 * frame fields share the same units as animationStartFrame and animationEndFrame; MyControlPlayer
 * divides them by that span to turn them into seconds. A special attack is a list of
 * AnimationParaSpecialSeparate hits, and a combine attack is a list of animation_type steps.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnimationParaBase
{
	public animation_type aniType;
	//动作类型
	public string aniName;
	//动作名称
	public AnimationKind animationKind;
	//动作属于那个类型的
	public float animationSpeed;
	//动作速度
	public int difficulty;
	//动作难度
	public int animationStartFrame;
	//动作开始播放帧
	public int animationEndFrame;
	//动作结束播放帧
}

/// <summary>
/// Each defend direction has a start and end frame pair. MyControlPlayer reads playerAttackHurtTime
/// and playerEffectStartFrame as frame numbers when it converts them to seconds.
/// </summary>
public class AnimationParaNormalAttack : AnimationParaBase
{
	public AttackType attackType;
	//攻击方向
    public AvoidDir avoidDir;
	//防御方向
	public FingerGestures.SwipeDirection swordDir;
	//对手剑的方向

	public int playerEffectStartFrame;
	//玩家特效开始播放帧
	public int playerEffectEndFrame;
	//玩家特效结束播放帧
	public int aiEffectStartFrame;
	//Ai特效开始播放帧
	public int aiEffectEndFrame;
	//Ai特效结束播放帧
	
	public int playerAttackStartFrame;
	//玩家攻击开始播放帧
	public int playerAttackEndFrame;
	//玩家攻击结束播放帧

	public int playerCombineAttackStartFrame;
	//玩家连击攻击开始播放帧
	public int playerCombineAttackEndFrame;
	//玩家连击攻击结束播放帧

	public int playAudioFrame;
	//玩家声效开始播放帧


	public int playerSpeed;
	//玩家攻击速度
	public int playerAttackHurtTime;
	//AI受攻击伤害次数
	public int BeHurtFrame;
	//玩家受到伤害帧

	public int LeftDefendStartFrame;
	//向左防御开始帧
	public int LeftDefendEndFrame;
	//向左防御结束帧
	public int RightDefendStartFrame;
	//向右防御开始帧
	public int RightDefendEndFrame;
	//向右防御结束帧
	public int UpDefendStartFrame;
	//向上防御开始帧
	public int UpDefendEndFrame;
	//向上防御结束帧
	public int DownDefendStartFrame;
	//向下防御开始帧
	public int DownDefendEndFrame;
	//向下防御结束帧
}

/// <summary>
/// One hit inside a special attack, with its own direction, hurt frame, defend windows and audio
/// frame.
/// </summary>
public class AnimationParaSpecialSeparate : AnimationParaBase
{
	public AttackType attackType;
	//攻击方向
	public AvoidDir avoidDir;
	//防御方向
	public FingerGestures.SwipeDirection attackDir;
	//跟随系统攻击方向
	
	public int aiEffectStartFrame;
	//Ai特效开始播放帧
	public int aiEffectEndFrame;
	//Ai特效结束播放帧
	
	public int BeHurtFrame;
	//玩家受到伤害帧
	
	public int LeftDefendStartFrame;
	//向左防御开始帧
	public int LeftDefendEndFrame;
	//向左防御结束帧
	public int RightDefendStartFrame;
	//向右防御开始帧
	public int RightDefendEndFrame;
	//向右防御结束帧
	public int UpDefendStartFrame;
	//向上防御开始帧
	public int UpDefendEndFrame;
	//向上防御结束帧
	public int DownDefendStartFrame;
	//向下防御开始帧
	public int DownDefendEndFrame;
	//向下防御结束帧

	public int playAudioFrame;
	//玩家开始播放音效
}

/// <summary>
/// The constructor leaves attackSum at 0 and attackList empty; nothing in this class keeps
/// attackSum equal to attackList.Count.
/// </summary>
public class AnimationParaSpecialAttack : AnimationParaBase
{
	public int attackSum;
	//攻击次数
	public List<AnimationParaSpecialSeparate> attackList;
	//每次攻击方向队列
	public AnimationParaSpecialAttack()
	{
		aniName = string.Empty;
		attackSum = 0;
		attackList = new List<AnimationParaSpecialSeparate>();
	}
}

public class AnimationParaBlock : AnimationParaBase
{
	public int defendFrame;
}

public class AnimationParaNormal : AnimationParaBase
{
}

/// <summary>
/// aniSum starts at 0 and aniTypeList starts empty; this class does not update aniSum when the list
/// changes.
/// </summary>
public class AnimationParaCombineAttack : AnimationParaBase
{
	public int ID;
	//连击类型ID
	public int aniSum;
	//动作数量
	public List<animation_type> aniTypeList;
	//动作类型队列
	public AnimationParaCombineAttack()
	{
		aniSum = 0;
		aniTypeList = new List<animation_type>();
	}
}
