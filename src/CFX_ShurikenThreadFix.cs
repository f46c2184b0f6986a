/*
 * On enable, turns off emission on all child particle systems, then turns it back on and plays
 * them one frame later.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour {
	
	private ParticleSystem[] systems;
	
	void OnEnable() {
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach(var ps in systems) {
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame() {
		// Yielding null waits one frame before the systems restart.
		yield return null;
		foreach(var ps in systems) {
			ps.enableEmission = true;
			ps.Play();
		}
	}
}
