/*
 * Checks the particle system every half second and, once it has no live particles, deactivates or
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
    
	public bool OnlyDeactivate;
	
	void OnEnable() {
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive () {
	
		while(true) {
			yield return new WaitForSeconds(0.5f);
			// Passing true makes IsAlive also count child particle systems.
			if(!GetComponent<ParticleSystem>().IsAlive(true)) {
				if(OnlyDeactivate) {
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				// Stops the loop; OnEnable starts a new check if the object is reactivated.
				break;
			}
		}
	}
}
