/*
 * Moves this object along wayPoints in a loop. Each Update measures the distance to the current
 * waypoint. Farther than 1 unit, it turns toward the waypoint and moves at movingSpeed units per
 * second. Within 1 unit, it advances the index, wrapping to 0 after the last.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour
{
    public GameObject[] wayPoints;
    public int currentIndex = 0;
    public float movingSpeed = 0;

    void Start()
    {

    }

    void Update()
    {


        float distance = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);

        // For Rotation 
        if (distance > 1.0f)
        {
            Quaternion targetRotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position - transform.position);
            // Slerp clamps t to 1. At 60 fps t is about 1.67, so the object faces its target at
            // once.
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 100.0f);

            // For Movements

            transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);


        }

        // Condition to change to next Waypoint

        if (distance <= 1.0f)
        {
            // To iterate waypoints into enemies many
            if (currentIndex < wayPoints.Length - 1)

            {
                // With three waypoints, the index runs 0, 1, 2, 0 and so on.
                currentIndex++;
            }

            // To reset waypoints of one enemy

            else
            {
                currentIndex = 0;
            }
        }
    }
}
