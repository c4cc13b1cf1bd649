/*
 * Collects every ParticleSystem under this object on Awake, turns off their autoplay, and lets
 * callers start or stop them together through Play and Stop.
 */
using UnityEngine;

public class SwordHitEffectCtrl : MonoBehaviour {

	ParticleSystem[] particles;
	void Awake(){
		particles = gameObject.GetComponentsInChildren<ParticleSystem>();
		for(int i = 0; i < particles.Length; i++){
			particles[i].playOnAwake = false;
		}
	}

	public void Play(){
		for (int i = 0; i < particles.Length; i++)
		{
			particles [i].Play();
		}
	}

	public void Stop(){
		for (int i = 0; i < particles.Length; i++)
		{
			particles [i].Stop();
		}
	}
}
