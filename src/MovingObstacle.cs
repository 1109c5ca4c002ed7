/*
 * Moves an object along its waypoints at speed units per second, moving on to the next waypoint
 * once it comes within waypointRadius of the current one. At the last waypoint the target wraps to
 * the first, and without loop the component disables itself. OnDrawGizmos draws the path in the
 * editor.
 */
using UnityEngine;
using System.Collections;

public class MovingObstacle : MonoBehaviour
{
    private Vector3 currentHeading;
    private Vector3 targetHeading;

    private Transform _transform;

    public float waypointRadius = 1;
    public float speed = 2;

    public Transform[] waypoints;
    public bool loop;
    private bool isstart = false;

    int targetwaypoint;

    void Start()
    {
        // Only the waypoint switch waits 0.1 seconds; the move toward waypoint 0 runs from the
        // first frame.
        StartCoroutine(wait());
        this._transform = transform;
        this.targetwaypoint = 0;
        isstart = false;
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.1f);
        isstart = true;
    }
    void Update()
    {
        // The nested if is the outer if's whole body, so the MoveTowards line below runs every
        // frame either way.
        if(isstart)
        if (Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
        {
            targetwaypoint++;

            // Disabling stops later Update calls, but this frame still finishes and takes one step
            // toward waypoint 0.
            if (targetwaypoint >= waypoints.Length)
            {
                targetwaypoint = 0;
                //can define behaviour post loop
                if (loop == false)
                {
                    this.enabled = false;
                }
            }
        }

        // MoveTowards never overshoots, so a step longer than the remaining gap lands exactly on
        // the waypoint.
        _transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
    }

    /// <summary>
    /// Draws a translucent sphere of waypointRadius at each waypoint and a line between consecutive
    /// ones; no line closes the loop from last to first.
    /// </summary>
    public void OnDrawGizmos()
    {
        if (waypoints == null)
        {
            return;
        }

        for (int i = 0; i < waypoints.Length; i++)
        {
            Gizmos.color = new Color(0.9f, 0.0f, 0.0f, 0.3f);
            Gizmos.DrawSphere(waypoints[i].position, waypointRadius);

            Gizmos.color = Color.red;
            var currentPosition = waypoints[i].position;
            if (i > 0)
            {
                var prev = waypoints[i - 1].position;
                Gizmos.DrawLine(prev, currentPosition);
            }
        }
    }
}
