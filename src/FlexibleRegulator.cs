/*
 * Two one-shot timers that report when a wait time has passed since their last start.
 * FlexibleTimeRegulator measures against GamePlayingCtrlData.LogicTime, and
 * FlexibleRealTimeRegulator measures against Time.realtimeSinceStartup. A new instance is disabled
 * with a zero wait, so IsTimeEnd stays false until ResetPeriodTime or ReEnableRegulator starts it.
 * Calling ReEnableRegulator alone keeps the zero wait, so the timer ends at once.
 */
using UnityEngine;

public class FlexibleTimeRegulator {

	private float m_dWaitTime;

	private float m_dStartTime;

	private bool enable;
	
	public FlexibleTimeRegulator (){
		enable = false;
		m_dWaitTime = 0;
	}

	/*拷贝构造函数*/
	public FlexibleTimeRegulator (FlexibleTimeRegulator copy){
		// All three fields are copied, so the copy runs on the same schedule as the source.
		m_dWaitTime = copy.m_dWaitTime;
		m_dStartTime = copy.m_dStartTime;
		enable = copy.enable;
	}

	/*Is time end directly*/
	public bool IsTimeEnd (){
		// Elapsed time is measured from the last start: with wait 2 and a start at 10, the result
		// turns true at 12 and stays true until the timer is restarted or disabled.
		return enable && (GamePlayingCtrlData.LogicTime-m_dStartTime)>=m_dWaitTime;
	}

	/*在不改变等待时间的情况下重启调速器*/
	public void ReEnableRegulator(){
		enable = true;
		m_dStartTime = GamePlayingCtrlData.LogicTime;
	}

	/*改变等待时间，并重启调速器 */
	public void ResetPeriodTime (float waitTime){
		m_dWaitTime = waitTime;
		m_dStartTime = GamePlayingCtrlData.LogicTime;
		enable = true;
	}

	/*停止调速器 */
	public void DisableRegulator(){
		enable = false;
	}

	/// <summary>
	/// Does not check enable, so after DisableRegulator the value keeps growing from the old start.
	/// </summary>
	public float GetDuaringTime(){
		return GamePlayingCtrlData.LogicTime-m_dStartTime;
	}

}

public class FlexibleRealTimeRegulator {
	
	private float m_dWaitTime;
	
	private float m_dStartTime;
	
	private bool enable;
	
	public FlexibleRealTimeRegulator (){
		enable = false;
		m_dWaitTime = 0;
	}
	
	/*Is time end directly*/
	public bool IsTimeEnd (){
		return enable && (Time.realtimeSinceStartup-m_dStartTime)>=m_dWaitTime;
	}
	
	/*在不改变等待时间的情况下重启调速器*/
	public void ReEnableRegulator(){
		enable = true;
		m_dStartTime = Time.realtimeSinceStartup;
	}
	
	/*改变等待时间，并重启调速器 */
	public void ResetPeriodTime (float waitTime){
		m_dWaitTime = waitTime;
		m_dStartTime = Time.realtimeSinceStartup;
		enable = true;
	}
	
	/*停止调速器 */
	public void DisableRegulator(){
		enable = false;
	}

}
