/*
 * Drives the legacy Animation component on charactorHolder, finding clips by the name that
 * animation_type.ToString() returns. It remembers the last clip started, so later queries read
 * that clip's speed, normalized time and length. Every play call goes through PlayAnimationFinal,
 * which sets the speed, moves reversed clips to their end and then cross-fades. Finish checks
 * compare the current clip's normalized time with a threshold that defaults to 0.95. Attack checks
 * look up the clip's AnimationKind in AnimationManager.animationList, keyed by the same name.
 */
using UnityEngine;

public class AnimationCtrl : MonoBehaviour {
	
	public GameObject charactorHolder;
	/// <summary>
	/// PlayAnimationFinal sets this together with currentAnimationStr, and the finish and speed
	/// queries below read them.
	/// </summary>
	private animation_type currentAnimationType = animation_type.Move_Stance;
	public string currentAnimationStr = string.Empty;
	
	public float walkSpeed = 1.0f;
	
	/// <summary>
	/// 播放指定动作
	/// </summary>
	/// <param name="speed"> 动作速度 </param>
	/// <param name="animationType"> 动作类型 </param>
	public void PlayAnimation(float speed, animation_type animationType)
	{
		PlayAnimationFinal(speed,0.2f,animationType);
	}
	
	/// <summary>
	/// 播放指定动作
	/// </summary>
	/// <param name="speed"> 动作速度 </param>
	/// <param name="crossFadeTime"> 过渡时间 </param>
	/// <param name="animationType"> 动作类型 </param>
	public void PlayAnimation(float speed,float crossFadeTime, animation_type animationType)
	{
		PlayAnimationFinal(speed,crossFadeTime,animationType);
	}

	public void PlayAnimationEnforce(float speed, animation_type animationType)
	{
		// Stops every clip first, so the cross-fade does not blend out of whatever was playing
		// before.
		charactorHolder.animation.Stop();
		PlayAnimationFinal(speed,0.2f,animationType);
	}
	
	private void PlayAnimationFinal(float speed,float crossFadeTime, animation_type animationType)
	{
		string playAnimationName = animationType.ToString();
		charactorHolder.animation[playAnimationName].speed = speed;
		// A negative speed plays the clip backwards, so its time is set to the clip's end. Left at
		// 0, it would have nothing to play back through.
		if(speed < 0.0f)
			charactorHolder.animation[playAnimationName].time = charactorHolder.animation[playAnimationName].clip.length;
		currentAnimationType = animationType;
		currentAnimationStr = playAnimationName;
		charactorHolder.animation.CrossFade(playAnimationName,crossFadeTime, PlayMode.StopSameLayer);
	}
	
	public bool IsCurrentAttackAnimationFinish()
	{
		return IsCurrentAttackAnimationFinish(0.95f);
	}
	
	public bool IsPlayAttackAnimation()
	{
		// A clip counts as an attack only when its parameter entry's kind is NormalAttack,
		// SpecialAttack or CombineAttack. An entry that is not an AnimationParaBase gives false.
		AnimationParaBase animationParaBase = AnimationManager.animationList[currentAnimationType.ToString()] as AnimationParaBase;
		if(animationParaBase == null || (animationParaBase.animationKind != AnimationKind.NormalAttack &&
		                                 animationParaBase.animationKind != AnimationKind.SpecialAttack &&
		                                 animationParaBase.animationKind != AnimationKind.CombineAttack))
			return false;
		return true;
	}
	
	public bool IsCurrentAttackAnimationFinish(float time)
	{
		bool result = IsPlayAttackAnimation();
		// A non-attack clip, stopped animation or missing clip state all report finished, so a
		// caller polling this is never held up by them.
		if(result && charactorHolder.animation.isPlaying && charactorHolder.animation[currentAnimationStr] != null)
		{
			return charactorHolder.animation[currentAnimationStr].normalizedTime > time;
		}
		return true;
	}
	
	
	public bool IsAnimationFinish(float time)
	{
		return IsAnimationFinish(currentAnimationType,time);
	}
	
	public bool IsAnimationFinish()
	{
		return IsAnimationFinish(currentAnimationType,0.95f);
	}
	
	public bool IsAnimationFinish(animation_type animationType)
	{
		return IsAnimationFinish(animationType,0.95f);
	}
	
	public bool IsAnimationFinish(animation_type animationType,float time)
	{
		// Asking about any clip other than the current one returns true, treating it as already
		// finished.
		if(currentAnimationType != animationType)
		{
			return true;
		}
		if(charactorHolder.animation.isPlaying)
		{
			return charactorHolder.animation[currentAnimationStr].normalizedTime > time;
		}
		return true;
	}
	
	/// <summary>
	/// Mirror of IsAnimationFinish for clips played at negative speed, where normalized time counts
	/// down. For example, with time 0.05 it reports finished once normalized time drops below 0.05.
	/// </summary>
	public bool IsAnimationFinishBack(animation_type animationType,float time)
	{
		if(currentAnimationType != animationType)
		{
			return true;
		}
		if(charactorHolder.animation.isPlaying)
		{
			return charactorHolder.animation[currentAnimationStr].normalizedTime < time;
		}
		return true;
	}
	
	//获取当前动作速度
	public float GetCurrentAnimationSpeed()
	{
		return charactorHolder.animation[currentAnimationStr].speed;
	}
	
	//设置当前动作速度
	public void SetCurrentAnimationSpeed(float speed)
	{
		charactorHolder.animation[currentAnimationStr].speed = speed;
	}
	
	public void SetCurrentAnimationNormalizedTime(float normalizeTime)
	{
		if(charactorHolder.animation[currentAnimationStr] != null)
			charactorHolder.animation[currentAnimationStr].normalizedTime = normalizeTime;
	}
	
	public float GetCurrentAnimationNormalizedTime()
	{
		if(charactorHolder.animation[currentAnimationStr] != null)
			return charactorHolder.animation[currentAnimationStr].normalizedTime;
		return 0.0f;
	}
	
	public float GetCurrentAnimationLengthTime()
	{
		if(charactorHolder.animation[currentAnimationStr] != null)
			return charactorHolder.animation[currentAnimationStr].length;
		return 0.0f;
	}
	
	//获取指定动作时间
	public float GetAnimationTime(animation_type animationType)
	{
		if(charactorHolder.animation[animationType.ToString()] != null)
			return charactorHolder.animation[animationType.ToString()].length;
		return 0.0f;
	}
	
	
	public animation_type GetCurrentAnimationType()
	{
		return currentAnimationType;
	}
	
	public AnimationClip GetAnimationClip(animation_type aniName)
	{
		return charactorHolder.animation.GetClip(aniName.ToString());
	}
	
	
	public AnimationParaBase GetCurrentAnimationPara()
	{
		return AnimationManager.animationList[currentAnimationStr];
	}
	
	public AnimationParaBase GetAnimationPara(animation_type type)
	{
		return AnimationManager.animationList[type.ToString()];
	}
	
	/// <summary>
	/// Divides by walkSpeed to scale playback. With walkSpeed 1.0, speed 2 plays Walk_02 at 2x;
	/// with walkSpeed 2.0 the same call plays it at 1x.
	/// </summary>
	public void PlayRun(float speed)
	{
		PlayAnimation(speed/walkSpeed,animation_type.Walk_02);
	}
}
