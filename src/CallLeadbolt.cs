/*
 * Asks LeadboltAd to load its display ad once, when the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class CallLeadbolt : MonoBehaviour
{	
	public virtual void Start ()
	{
		LeadboltAd.loadDisplayAd();
	}
	
	public virtual void Update ()
	{
	}
}
