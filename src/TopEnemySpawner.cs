/*
 * Keeps exactly one enemy1 clone at the "first_inst_point" scene object. It spawns one on Start
 * and, unlike EnemySpawner, recreates it immediately in the first frame the previous clone is
 * destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class TopEnemySpawner : MonoBehaviour
{
	public GameObject enemy1;
	GameObject enemyIns1;
	public bool startInsTopEnemy;
	
	public virtual void Start ()
	{
		enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("first_inst_point").transform.position, Quaternion.identity);
	}
	
	public virtual void Update ()
	{
		// Unity's null check is true for a destroyed object, so this detects the kill.
		if (enemyIns1 == null)
		enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("first_inst_point").transform.position, Quaternion.identity);
	}
}
