/*
 * Declares a component whose Start method has no body.
 */
using UnityEngine;

public class ObjectGroupLevels: MonoBehaviour
{
	void Start() 	
	{

	}
}
