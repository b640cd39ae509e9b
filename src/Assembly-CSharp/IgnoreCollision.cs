/*
 * Switches an AI car between two modes as it enters or leaves a trigger tagged "viewport". Inside,
 * collisions between layers 14 and 16 are on and the RCC_AICarController rays are longer. Outside,
 * those collisions are ignored, the rays are shortened and ChangePosition repeats every five
 * seconds. Layer collision settings are global, so every instance shares them.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour
{
	private void Start()
	{
		Physics.IgnoreLayerCollision(14, 16, false);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "viewport")
		{
			inView = true;
			Physics.IgnoreLayerCollision(14, 16, false);
			GetComponent<RCC_AICarController>().sideRayLength = 2;
			GetComponent<RCC_AICarController>().wideRayLength = 5;
			GetComponent<RCC_AICarController>().tightRayLength = 5;
			// Stops the repeat started on exit, so the car is no longer moved once it is back in
			// view.
			CancelInvoke("ChangePosition");
			Debug.Log("inView");
		}
	}

	private void ResetPosition()
	{
		transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "viewport")
		{
			inView = false;
			Physics.IgnoreLayerCollision(14, 16, true);
			GetComponent<RCC_AICarController>().sideRayLength = 1;
			GetComponent<RCC_AICarController>().wideRayLength = 0;
			GetComponent<RCC_AICarController>().tightRayLength = 0;
			InvokeRepeating("ChangePosition", 5f, 5f);
			Debug.Log("not inView");
		}
	}

	private void ChangePosition()
	{
		Debug.Log("position  changing");
		// Only x changes, set to 122, while y and z keep their current values.
		transform.position = new Vector3(122f, transform.position.y, transform.position.z);
		transform.eulerAngles = new Vector3(0f, 180f, 0f);
	}

	private LayerMask newMask;

	public bool inView;
}
