/*
 * Shakes the camera for a set time by offsetting it randomly around the position it had when
 * enabled. ShakeCam sets the remaining time, and Update counts it down. Shaking only runs while
 * the tutorial's tremeTela flag is on, or while the game is neither reviving nor showing the
 * player's death.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public static CameraShake instance;

	/// <summary>
	/// Transform of the camera to shake. Grabs the gameObject's transform
	/// if null.
	/// </summary>
	public Transform camTransform;

	/// <summary>
	/// How long the object should shake for.
	/// </summary>
	public float shakeDuration = 0f;

	/// <summary>
	/// The shake radius is in local units; each frame's offset is a random point inside a sphere of
	/// this radius.
	/// </summary>
	public float shakeAmount = 0.7f;
	/// <summary>
	/// Scales the countdown: with 1 the duration is in seconds, and with 2 a 0.5 shake lasts 0.25s.
	/// </summary>
	public float decreaseFactor = 1.0f;

	Vector3 originalPos;

	public Tutorial tutorial;
	public ControleJogoScript control;

	void Awake()
	{
		instance = this;

		if (camTransform == null)
		{
			camTransform = GetComponent<Transform>();
		}
	}

	void OnEnable()
	{
		// This is the rest position the camera returns to, captured each time the component is
		// enabled.
		originalPos = camTransform.localPosition;
	}

	void Update()
	{
		if(tutorial != null)
		{
			if(tutorial.tremeTela)
			{
				if (shakeDuration > 0)
				{
					camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

					shakeDuration -= Time.deltaTime * decreaseFactor;
				}
				else
				{
					shakeDuration = 0f;
					camTransform.localPosition = originalPos;
				}
			}
		}

		if(control != null)
		{
			if(!control.renacimento &&  !control.player.GetComponent<Animator>().GetBool("Morte"))
			{
				if (shakeDuration > 0)
				{
					camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

					shakeDuration -= Time.deltaTime * decreaseFactor;
				}
				else
				{
					shakeDuration = 0f;
					camTransform.localPosition = originalPos;
				}
			}
		}
	}

	public void ShakeCam(float amountShake)
	{
		shakeDuration = amountShake;
	}
}
