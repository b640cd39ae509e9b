/*
 * Starts the race through the gameplay controller singleton whenever a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			MonoSingleton<GamePlayController>.Instance.StartRaceNow();
		}
	}
}
