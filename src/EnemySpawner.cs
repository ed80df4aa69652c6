/*
 * Keeps eight enemy slots filled. Each slot pairs a prefab field, the live instance spawned from
 * it and a flag. Start spawns every prefab at its matching "Enemy_Origin_ptN" scene object. After
 * that, each Update checks every slot: once its instance has been destroyed, the slot schedules a
 * delayed respawn through Invoke and clears its flag. The matching TopEnemyInvokeN method later
 * spawns a new instance and sets the flag again, so each slot cycles through alive, waiting and
 * respawned.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawner : MonoBehaviour
{
	/// <summary>
	/// Prefabs for slots 1 to 8; each is cloned at the origin point with the same number.
	/// </summary>
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	public GameObject enemy8;
	/// <summary>
	/// Live clone per slot, which Unity reports as null once it has been destroyed.
	/// </summary>
	GameObject enemyIns1;
	GameObject enemyIns2;
	GameObject enemyIns3;
	GameObject enemyIns4;
	GameObject enemyIns5;
	GameObject enemyIns6;
	GameObject enemyIns7;
	GameObject enemyIns8;	
	/// <summary>
	/// True while no respawn is pending for that slot; cleared in Update and set again by the
	/// invoked respawn method.
	/// </summary>
	public bool startInsEnemy1 = true;
	public bool startInsEnemy2 = true;
	public bool startInsEnemy3 = true;
	public bool startInsEnemy4 = true;
	public bool startInsEnemy5 = true;
	public bool startInsEnemy6 = true;
	public bool startInsEnemy7 = true;
	public bool startInsEnemy8 = true;

	/// <summary>
	/// Needs all eight objects from "Enemy_Origin_pt1" to "Enemy_Origin_pt8" in the scene, since
	/// GameObject.Find returns null and reading its transform then throws.
	/// </summary>
	public virtual void Start ()
	{
		enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
		enemyIns6 = (GameObject)Instantiate(enemy6, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity);
		enemyIns7 = (GameObject)Instantiate(enemy7, GameObject.Find("Enemy_Origin_pt7").transform.position, Quaternion.identity);
		enemyIns8 = (GameObject)Instantiate(enemy8, GameObject.Find("Enemy_Origin_pt8").transform.position, Quaternion.identity);
	}
	
	public virtual void Update ()
	{
		// The flag makes each destroyed instance schedule exactly one respawn. Without it, every
		// frame during the 4-second wait would queue another Invoke and spawn duplicates.
		if (enemyIns1 == null && startInsEnemy1)
		{
			// Invoke finds the method by its string name, so renaming a TopEnemyInvokeN method
			// silently stops that slot from respawning. The delays per slot are 4, 3, 2, 3.5, 3,
			// 2, 4 and 4 seconds.
			Invoke("TopEnemyInvoke1", 4.0f);
			startInsEnemy1 = false;
		}
		if (enemyIns2 == null && startInsEnemy2)
		{
			Invoke("TopEnemyInvoke2", 3.0f);
			startInsEnemy2 = false;
		}
		if (enemyIns3 == null && startInsEnemy3)
		{
			Invoke("TopEnemyInvoke3", 2.0f);
			startInsEnemy3 = false;
		}
		if (enemyIns4 == null && startInsEnemy4)
		{
			Invoke("TopEnemyInvoke4", 3.5f);
			startInsEnemy4 = false;
		}
		if (enemyIns5 == null && startInsEnemy5)
		{
			Invoke("TopEnemyInvoke5", 3.0f);
			startInsEnemy5 = false;
		}
		if (enemyIns6 == null && startInsEnemy6)
		{
			Invoke("TopEnemyInvoke6", 2.0f);
			startInsEnemy6 = false;
		}
		if (enemyIns7 == null && startInsEnemy7)
		{
			Invoke("TopEnemyInvoke7", 4.0f);
			startInsEnemy7 = false;
		}
		if (enemyIns8 == null && startInsEnemy8)
		{
			Invoke("TopEnemyInvoke8", 4.0f);
			startInsEnemy8 = false;
		}
	}
	
	/// <summary>
	/// Spawns slot 1 again at its origin's current position. Resetting the flag lets the next
	/// destruction of this instance start a new countdown.
	/// </summary>
	public virtual void TopEnemyInvoke1 ()
	{
		enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("Enemy_Origin_pt1").transform.position, Quaternion.identity);
		startInsEnemy1 = true;
	}

	public virtual void TopEnemyInvoke2 ()
	{
		enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("Enemy_Origin_pt2").transform.position, Quaternion.identity);
		startInsEnemy2 = true;
	}
	public virtual void TopEnemyInvoke3 ()
	{
		enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("Enemy_Origin_pt3").transform.position, Quaternion.identity);
		startInsEnemy3 = true;
	}
		
	public virtual void TopEnemyInvoke4 ()
	{
		enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("Enemy_Origin_pt4").transform.position, Quaternion.identity);
		startInsEnemy4 = true;
	}

	public virtual void TopEnemyInvoke5 ()
	{
		enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("Enemy_Origin_pt5").transform.position, Quaternion.identity);
		startInsEnemy5 = true;
	}

	public virtual void TopEnemyInvoke6 ()
	{
		enemyIns6 = (GameObject)Instantiate(enemy6, GameObject.Find("Enemy_Origin_pt6").transform.position, Quaternion.identity);
		startInsEnemy6 = true;
	}

	public virtual void TopEnemyInvoke7 ()
	{
		enemyIns7 = (GameObject)Instantiate(enemy7, GameObject.Find("Enemy_Origin_pt7").transform.position, Quaternion.identity);
		startInsEnemy7 = true;
	}

	public virtual void TopEnemyInvoke8 ()
	{
		enemyIns8 = (GameObject)Instantiate(enemy8, GameObject.Find("Enemy_Origin_pt8").transform.position, Quaternion.identity);
		startInsEnemy8 = true;
	}
}
