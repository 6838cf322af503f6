/*
 * ActivateTrigger reads GameEventManager.playerDir. It prints the name of each object tagged
 * righttrigger when playerDir is left, or tagged lefttriggers when it is right. Start and Update
 * are empty.
 */
using UnityEngine;

public class TrainingTrigActivate : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void ActivateTrigger()
	{
		if (GameEventManager.playerDir == "left")
		{
			foreach (GameObject trigger in GameObject.FindGameObjectsWithTag("righttrigger"))
			{
				print(trigger.transform.name);
			}
		}
		if (GameEventManager.playerDir == "right")
		{
			foreach (GameObject trigger in GameObject.FindGameObjectsWithTag("lefttriggers"))
			{
				print(trigger.transform.name);
			}
		}
	}
}
