/*
 * Each frame, moves gameobj1 to wherever gameobj2 currently is.
 */
using System;
using UnityEngine;

[Serializable]
public class PositionMatcher : MonoBehaviour
{
	public GameObject gameobj1;
	public GameObject gameobj2;
	
	public virtual void Update ()
	{
		gameobj1.transform.position = gameobj2.transform.position;
	}
}
