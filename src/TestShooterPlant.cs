using System;
using System.Collections;
using UnityEngine;

public class TestShooterPlant : MonoBehaviour
{
	private int i;
	private bool inc08;
	private bool inc03;
	private bool active = true;
	public Transform bullet;
	private bool prev;

	private void Start()
	{
		base.animation["shoot"].wrapMode = WrapMode.Loop;
		this.inc03 = false;
		this.inc08 = false;
		this.active = true;
		this.prev = false;
	}

	private void Update()
	{
		checked
		{
			// The animation time keeps growing across loops, so cycle i fires at length*i + 0.3 and
			// length*i + 0.8. With length 2 and i=1, that is 2.3 s and 2.8 s.
			if (base.animation["shoot"].time >= base.animation["shoot"].length * this.i + 0.3f && !this.inc03)
			{
				this.inc03 = true;
				// Child indices 2 and 3 are spawn points, so the plant needs at least four
				// children.
				Transform transform = (Transform)UnityEngine.Object.Instantiate(this.bullet, base.transform.GetChild(2).transform.position, Quaternion.identity);
				transform.transform.rigidbody.AddForce(Vector3.up * 1000f);
				this.playsound();
			}
			if (base.animation["shoot"].time >= base.animation["shoot"].length * this.i + 0.8f && !this.inc08)
			{
				this.inc08 = true;
				Transform transform2 = (Transform)UnityEngine.Object.Instantiate(this.bullet, base.transform.GetChild(3).transform.position, Quaternion.identity);
				transform2.transform.rigidbody.AddForce(Vector3.up * 850f);
				this.playsound();
			}
			// Cycle i ends once time reaches length*(i+1). The flags are then cleared so both
			// shots can fire in the next cycle.
			if (base.animation["shoot"].time / (this.i + 1) >= base.animation["shoot"].length)
			{
				this.i++;
				this.inc03 = false;
				this.inc08 = false;
				base.StartCoroutine(this.randomShoot());
			}
		}
	}

	private IEnumerator randomShoot()
	{
		// Calls alternate. One call stops the animation, resets i and waits 2 s, then calls again
		// to resume shooting.
		if (!this.prev)
		{
			this.prev = !this.prev;
			base.animation.Stop();
			this.i = 0;
			yield return new WaitForSeconds(2f);
			base.StartCoroutine(this.randomShoot());
		}
		else
		{
			this.prev = !this.prev;
			if (!base.animation.IsPlaying("shoot"))
			{
				base.animation.Play("shoot");
			}
		}
		yield break;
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
