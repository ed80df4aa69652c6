using UnityEngine;

/// <summary>
/// The enemy's stand script, enabled when its run ends; it can bring in another enemy.
/// </summary>
public class MarineTroopHitDownToRun : MonoBehaviour {
	public GameObject enemy;
	public Transform spawnPoint;

	public void instantiateEnemyFunction () {
		Instantiate (enemy, spawnPoint.position, spawnPoint.rotation);
	}
}
