using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Networking.Match;

public class Goal : NetworkBehaviour
{

	public GameObject ballPrefab;   //holds the ball to spawn on goal

	public GameObject[] flames; //array of particle systems to show flames
	public Text score1; //team 1 score
	public Text score2; //team 2 score

	public uint goal1;  //team 1 score
	public uint goal2;  //team 2 score

	public bool but1Active; //is goal on team 1 base active?
	public bool but2Active; //is goal on team 2 base active?

	private Transform mytransform;

	public static bool goal;    // a goal is scored (true)

	void Start()
	{
		goal = false;

		mytransform = GetComponent<Transform>();    //get the transform component

		//check and set goal bases
		if (mytransform.gameObject.tag == "But1")
		{
			but1Active = true;
		}
		else
		{
			// Any tag other than But1 makes this a team 2 base.
			but2Active = true;
		}
	}


	void OnTriggerEnter(Collider other)
	{
		//if the ball goes to goal
		if (other.gameObject.tag == "ball")
		{
			goal = true;

			// Only the server scores and respawns the ball; the RPCs then update every client,
			// host included.
			if (isServer)   //if this is a server
			{
				if (but1Active) //if goal base(1) is active
				{
					RpcScoreTeam1();
				}
				else
				{
					RpcScoreTeam2();
				}

				//destroy ball on goal
				Destroy(other.gameObject);
				//spawn ball in the center
				SpawnBallOnServer();
			}
		}
	}


	[ClientRpc]
	void RpcScoreTeam1()
	{
		goal1++;    //increment score of team 1
		score1.text = "Team 1 : " + goal1;

		// Team 1 lights flames 2 and 3, team 2 lights 0 and 1, so the array needs four entries.
		flames[2].SetActive(true);  //turn on flame(3) particle system to the goal base
		flames[3].SetActive(true);  //turn on flame(4) particle system to the goal base

		StartCoroutine(FlameDuration());
	}

	[ClientRpc]
	void RpcScoreTeam2()
	{
		goal2++;    //increment score of team 2
		score2.text = "Team 2 : " + goal2;

		flames[0].SetActive(true);  //turn on flame(1) particle system to the goal base
		flames[1].SetActive(true);  //turn on flame(2) particle system to the goal base


		StartCoroutine(FlameDuration());
	}


	//spawn helper function
	void SpawnBallOnServer()
	{
		// New balls always start at the world origin with no rotation.
		GameObject go = Instantiate(ballPrefab, Vector3.zero, Quaternion.identity); //create ball
		NetworkServer.Spawn(go);//spawn ball on server

		// Keeps ballSpawner.ball pointing at the ball now in play.
		ballSpawner.ball = go;   //change the value of ball spawner on goal
	}


	IEnumerator FlameDuration() //function responsible for how long the flames should last (particle system)
	{
		yield return new WaitForSeconds(3f);
		// Clears all four flames after three seconds, whichever pair was lit.
		flames[0].SetActive(false);
		flames[1].SetActive(false);
		flames[2].SetActive(false);
		flames[3].SetActive(false);
	}
}
