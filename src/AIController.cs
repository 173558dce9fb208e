/*
 * Steers a NavMeshAgent opponent toward the ball every frame and kicks it with Rigidbody forces,
 * with the behaviour chosen by SelectorMenu.diff (0, 1 or 2; any other value does nothing).
 * Difficulty 0 attacks goal3, and 1 and 2 attack goal2. Each branch compares the ball's distance
 * to goal1 with its distance to the attacked goal, then either chases the ball or moves to a point
 * just behind it. Kicks fire only while the static InCollision flag is set, and KickAI's trigger
 * sets and clears that flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class AIController : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform ball;
    public Transform goal1;
    public Transform goal2;
    public Transform goal3;
    private Animator anim;
    /// <summary>
    /// Static, so every AIController instance reads the same flag; only KickAI's trigger callbacks
    /// write it.
    /// </summary>
    public static bool InCollision;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        // A diff value outside 0–2 matches no branch, so the agent keeps its last destination and
        // nothing is kicked.
        if (SelectorMenu.diff == 0)
        {
            // This is the direction from the ball to the target goal, scaled to 5%. Example: goal
            // at (0,0,10) and ball at origin give (0,0,10), then (0,0,0.5), so the approach point
            // ball - vectorball is (0,0,-0.5), behind the ball as seen from the goal.
            Vector3 vectorball = goal3.position - ball.position;
            vectorball.Set(vectorball.x * 0.05f, vectorball.y * 0.05f, vectorball.z * 0.05f);
            // This nudge fires only when the two heights are exactly equal as floats. The force
            // runs along the AI's own facing.
            if (agent.gameObject.transform.position.y == ball.position.y)
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 10 * Time.deltaTime);
            }
            // When the ball is nearer goal1 than the target goal, the agent runs straight at the
            // ball and passes on contact, whatever direction it faces.
            if (Vector3.Distance(goal1.position, ball.position) < Vector3.Distance(goal3.position, ball.position))
            {
                agent.SetDestination(ball.position);
                if (InCollision)
                {
                    anim.Play("Pass", -1, 0f);
                    // The force is multiplied by Time.deltaTime, so the push from one call scales
                    // with that frame's duration.
                    ball.GetComponent<Rigidbody>().AddForce(transform.forward * 400 * Time.deltaTime);
                }
            }
            else
            {
                anim.SetBool("WalkFront", true);
                Vector3 position = ball.position - vectorball;
                agent.SetDestination(position);
                // The shot direction is in world space, not relative to the AI's facing: x is
                // random in [-1, 1] and z is fixed at 54.
                Vector3 vectorShoot = new Vector3(Random.Range(-1f, 1f), 0, 54);
                // The agent acts only once it is within 1 unit of the approach point. It shoots if
                // it is roughly facing the goal direction (under 30°) and touching the ball;
                // otherwise it keeps turning.
                if (agent.remainingDistance <= 1)
                {
                    if (Vector3.Angle(vectorball, transform.forward) < 30 && InCollision)
                    {
                        anim.Play("Pass", -1, 0f);
                        ball.GetComponent<Rigidbody>().AddForce(vectorShoot * 5 * Time.deltaTime);
                    }
                    else
                    {
                        // A Slerp factor of 0.5 closes half of the remaining angle each frame. For
                        // example, 40° off becomes 20°, then 10°, which is under the 30° needed to
                        // shoot.
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorball), 0.5f);
                    }
                }
            }
        }
        else if (SelectorMenu.diff == 1)
        {
            Vector3 vectorball = goal2.position - ball.position;
            vectorball.Set(vectorball.x * 0.05f, vectorball.y * 0.05f, vectorball.z * 0.05f);
            // Unlike difficulties 0 and 2, this nudge checks for exact equality of the horizontal
            // x and z coordinates rather than height.
            if (agent.gameObject.transform.position.x == ball.position.x && agent.gameObject.transform.position.z == ball.position.z)
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 10 * Time.deltaTime);
            }
            if (Vector3.Distance(goal1.position, ball.position) < Vector3.Distance(goal2.position, ball.position))
            {
                agent.SetDestination(ball.position);
                if (InCollision)
                {
                    anim.Play("Shoot", -1, 0f);
                    // On this difficulty, a chase contact gives a lofted shot with an upward
                    // component of 300, not a flat pass.
                    ball.GetComponent<Rigidbody>().AddForce(Vector3.up * 300 * Time.deltaTime + transform.forward * 400 * Time.deltaTime);
                }
            }
            else
            {
                anim.SetBool("WalkFront", true);
                Vector3 position = ball.position - vectorball;
                agent.SetDestination(position);
                if (agent.remainingDistance <= 1)
                {
                    if (Vector3.Angle(vectorball, transform.forward) < 30 && InCollision)
                    {
                        anim.Play("Pass", -1, 0f);
                        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 400 * Time.deltaTime);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorball), 0.5f);
                    }
                }
            }
        }
        else if (SelectorMenu.diff == 2)
        {
            Vector3 vectorball = goal2.position - ball.position;
            vectorball.Set(vectorball.x * 0.05f, vectorball.y * 0.05f, vectorball.z * 0.05f);
            if (agent.gameObject.transform.position.y == ball.position.y)
            {
                ball.GetComponent<Rigidbody>().AddForce(transform.forward * 10 * Time.deltaTime);
            }
            // Middle band: the ball is nearer goal1, but d1 is more than a third of d2. Example:
            // d1=4, d2=10 gives 12>10, so this block runs. Because the next if is separate, its
            // else branch also runs in the same frame.
            if (Vector3.Distance(goal1.position, ball.position) < Vector3.Distance(goal2.position, ball.position) && (3 * Vector3.Distance(goal1.position, ball.position) > (Vector3.Distance(goal2.position, ball.position))))
            {
                Debug.Log("2");
                Vector3 position = ball.position - vectorball;
                agent.SetDestination(position);
                if (Vector3.Angle(vectorball, transform.forward) < 30 && InCollision)
                {
                    anim.Play("Shoot", -1, 0f);
                    ball.GetComponent<Rigidbody>().AddForce(Vector3.up * 300 * Time.deltaTime + transform.forward * 400 * Time.deltaTime);
                }
            }
            // Ball very close to goal1 (for example d1=2, d2=10 gives 6<10): the agent retreats to
            // a random spot near goal1, x offset in [-2,2] and z in [0,1]. It stops the walk
            // animation and turns toward the attack direction.
            if ((3 * Vector3.Distance(goal1.position, ball.position) < (Vector3.Distance(goal2.position, ball.position))))
            {
                agent.SetDestination(goal1.position + new Vector3(Random.Range(-2f, 2f), 0, Random.Range(0f, 1f)));
                anim.SetBool("WalkFront", false);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorball), 0.5f);
            }
            else
            {
                anim.SetBool("WalkFront", true);
                Vector3 position = ball.position - vectorball;
                agent.SetDestination(position);
                if (agent.remainingDistance <= 1)
                {
                    if (Vector3.Angle(vectorball, transform.forward) < 30 && InCollision)
                    {
                        anim.Play("Pass", -1, 0f);
                        ball.GetComponent<Rigidbody>().AddForce(transform.forward * 300 * Time.deltaTime);
                    }
                    else
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(vectorball), 0.5f);
                    }
                }
            }
        }
    }
}
