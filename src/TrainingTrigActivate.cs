using UnityEngine;

public class TrainingTrigActivate : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Private, so it is reached only by name, for example through SendMessage.
	/// </summary>
	private void ActivateTrigger()
	{
		// Other playerDir values do nothing. Matching objects are only printed.
		if (GameEventManager.playerDir == "left")
		{
			GameObject[] array = GameObject.FindGameObjectsWithTag("righttrigger");
			GameObject[] array2 = array;
			foreach (GameObject gameObject in array2)
			{
				print(gameObject.transform.name);
			}
		}
		if (GameEventManager.playerDir == "right")
		{
			GameObject[] array3 = GameObject.FindGameObjectsWithTag("lefttriggers");
			GameObject[] array4 = array3;
			foreach (GameObject gameObject2 in array4)
			{
				print(gameObject2.transform.name);
			}
		}
	}
}
