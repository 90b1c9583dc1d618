using UnityEngine;

/// <summary>
/// The pulse spawner: each level step sends out the pulse effect from here, and every enemy glows
/// for the pulse's duration.
/// </summary>
[System.Serializable]
public class Star : MonoBehaviour
{
	public GameObject pulse;

	public virtual void SpawnPulse()
	{
		GameObject tempPulse = (GameObject)Instantiate(pulse, transform.position, Quaternion.identity);
		float duration = ((Pulse)tempPulse.GetComponent(typeof(Pulse))).pulseDuration;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
			enemy.SendMessage("Pulse", duration);
	}
}
