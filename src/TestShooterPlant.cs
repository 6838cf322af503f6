using System.Collections;
using UnityEngine;

public class TestShooterPlant : MonoBehaviour
{
	private int cycle;
	private bool inc08;
	private bool inc03;
	private bool active = true;
	public Transform bullet;
	private bool prev;

	private void Start()
	{
		animation["shoot"].wrapMode = WrapMode.Loop;
		this.inc03 = false;
		this.inc08 = false;
		this.active = true;
		this.prev = false;
	}

	private void Update()
	{
		// The animation time keeps growing across loops, so a cycle fires at length*cycle + 0.3
		// and length*cycle + 0.8. With length 2 and cycle 1, that is 2.3 s and 2.8 s.
		if (animation["shoot"].time >= animation["shoot"].length * this.cycle + 0.3f && !this.inc03)
		{
			this.inc03 = true;
			// Child indices 2 and 3 are spawn points, so the plant needs at least four
			// children.
			Transform firstBullet = (Transform)Instantiate(this.bullet, transform.GetChild(2).transform.position, Quaternion.identity);
			firstBullet.rigidbody.AddForce(Vector3.up * 1000f);
			this.playsound();
		}
		if (animation["shoot"].time >= animation["shoot"].length * this.cycle + 0.8f && !this.inc08)
		{
			this.inc08 = true;
			Transform secondBullet = (Transform)Instantiate(this.bullet, transform.GetChild(3).transform.position, Quaternion.identity);
			secondBullet.rigidbody.AddForce(Vector3.up * 850f);
			this.playsound();
		}
		// A cycle ends once time reaches length*(cycle+1). The flags are then cleared so both
		// shots can fire in the next cycle.
		if (animation["shoot"].time / (this.cycle + 1) >= animation["shoot"].length)
		{
			this.cycle++;
			this.inc03 = false;
			this.inc08 = false;
			StartCoroutine(this.randomShoot());
		}
	}

	private IEnumerator randomShoot()
	{
		// Calls alternate. One call stops the animation, resets the cycle and waits 2 s, then calls again
		// to resume shooting.
		if (!this.prev)
		{
			this.prev = !this.prev;
			animation.Stop();
			this.cycle = 0;
			yield return new WaitForSeconds(2f);
			StartCoroutine(this.randomShoot());
		}
		else
		{
			this.prev = !this.prev;
			if (!animation.IsPlaying("shoot"))
			{
				animation.Play("shoot");
			}
		}
	}

	private void playsound()
	{
		// Sound plays only when enabled. Any failure to find or play it is swallowed.
		if (GameEventManager.sounds)
		{
			try
			{
				AudioClip audioClip = Resources.Load("Shooting_3_without_Gap_MP3") as AudioClip;
				GameObject.Find("Buttonsounds").transform.audio.PlayOneShot(audioClip);
				print("pressed" + audioClip);
			}
			catch
			{
			}
		}
	}
}
