/*
 * Abstract MonoBehaviour base declaring a fire callback and a result callback.
 */
using System;
using UnityEngine;

public abstract class AMenuControlListener : MonoBehaviour {
	
	public abstract void FireListener();
	
	public abstract void ResultListener(System.Object result);
}
