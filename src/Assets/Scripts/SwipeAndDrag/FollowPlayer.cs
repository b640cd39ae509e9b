/*
 * Each frame sets this object's z to Player's z plus 5 (12 gives 17), keeping its own x and y.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform Player;

    void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, Player.position.z + 5);
    }
}
