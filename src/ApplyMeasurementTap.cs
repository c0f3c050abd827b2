/*
 * Runs the MeasurementTap step from a child collider whose parent holds the drag, tween and tool
 * components, with press and release arriving through the public OnParentPressed and
 * OnParentRelease. Entering a trigger tagged "MeasurementTap" locks the tool and glides it to the
 * target. After 1 s, a repeating fill of the tap texture starts. When the fill passes 0.6, the
 * repeat is cancelled, and two more timed steps restore the tool and send "Next".
 */
using UnityEngine;

public class ApplyMeasurementTap : MonoBehaviour
{
	private void Start()
	{
		this.measuringDone = false;
	}

	public void OnParentPressed()
	{
		if (!this.measuringDone)
		{
			this.gesture.SetActive(false);
			this.measurementTapOnTable.SetActive(false);
			this.measurementTapOnScreen.SetActive(true);
		}
		base.transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		this.pressed = true;
	}

	public void OnParentRelease()
	{
		if (!this.measuringDone)
		{
			this.gesture.SetActive(true);
		}
		this.pressed = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "MeasurementTap")
		{
			this.measuringDone = true;
			// Turning off both colliders and the parent's drag and tool components keeps the
			// player from moving the tool during the scripted glide.
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			Vector3 vector = new Vector3(other.transform.position.x - 0.08f, other.transform.position.y + 0.15f, 0f);
			TweenPosition.Begin(base.transform.parent.gameObject, 0.7f, vector, true);
			base.Invoke("ApplyMeasurement", 1f);
		}
	}

	private void ApplyMeasurement()
	{
		this.measurementTapOnScreen.transform.GetChild(0).gameObject.SetActive(false);
		this.tap.SetActive(true);
		base.transform.parent.gameObject.GetComponents<TweenPosition>()[1].PlayForward();
		SoundManager.Instance.PlayMeasurementSound();
		// The fill runs every 0.03 s; at 0.015 per call, an empty fill passes 0.6 after about 40
		// calls, roughly 1.2 s.
		base.InvokeRepeating("FillTap", 0.03f, 0.03f);
	}

	private void FillTap()
	{
		this.tap.GetComponent<UITexture>().fillAmount += 0.015f;
		if (this.tap.GetComponent<UITexture>().fillAmount > 0.6f)
		{
			SoundManager.Instance.StopInGameLoop();
			// CancelInvoke with no argument stops every pending Invoke on this behaviour, not only
			// FillTap.
			base.CancelInvoke();
			base.Invoke("StopMeasuring", 1f);
		}
	}

	private void StopMeasuring()
	{
		this.tap.SetActive(false);
		this.measurementTapOnScreen.transform.GetChild(0).gameObject.SetActive(true);
		base.transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
		base.Invoke("ResetTapImage", 0.8f);
	}

	private void ResetTapImage()
	{
		this.measurementTapOnTable.SetActive(true);
		this.measurementTapOnScreen.SetActive(false);
		EmitShineParticles.Instance.EmitTheParticles();
		base.SendMessageUpwards("EnableNextItem", "Next");
	}

	public GameObject gesture;

	private bool pressed;

	private bool measuringDone;

	public GameObject measurementTapOnTable;

	public GameObject measurementTapOnScreen;

	public GameObject tap;
}
