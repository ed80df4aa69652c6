/*
 * When anything enters this trigger, this object's particle emitter and the leaf emitter both
 * start, then stop three seconds later.
 */
using UnityEngine;
using System.Collections;

public class Dust : MonoBehaviour {
	public ParticleEmitter leaf;
	void OnTriggerEnter(Collider other){
		StartCoroutine ("DustShow");
	}
	
	IEnumerator DustShow(){
		gameObject.particleEmitter.emit = true;
		leaf.emit = true;
		yield return new WaitForSeconds (3);
		gameObject.particleEmitter.emit = false;
		leaf.emit = false;
	}
}
