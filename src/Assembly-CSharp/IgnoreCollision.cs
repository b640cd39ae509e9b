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
			this.inView = true;
			Physics.IgnoreLayerCollision(14, 16, false);
			base.GetComponent<RCC_AICarController>().sideRayLength = 2;
			base.GetComponent<RCC_AICarController>().wideRayLength = 5;
			base.GetComponent<RCC_AICarController>().tightRayLength = 5;
			base.CancelInvoke("ChangePosition");
			Debug.Log("inView");
		}
	}

	private void ResetPosition()
	{
		base.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "viewport")
		{
			this.inView = false;
			Physics.IgnoreLayerCollision(14, 16, true);
			base.GetComponent<RCC_AICarController>().sideRayLength = 1;
			base.GetComponent<RCC_AICarController>().wideRayLength = 0;
			base.GetComponent<RCC_AICarController>().tightRayLength = 0;
			base.InvokeRepeating("ChangePosition", 5f, 5f);
			Debug.Log("not inView");
		}
	}

	private void ChangePosition()
	{
		Debug.Log("position  changing");
		base.transform.position = new Vector3(122f, base.transform.position.y, base.transform.position.z);
		base.transform.eulerAngles = new Vector3(0f, 180f, 0f);
	}

	private LayerMask newMask;

	public bool inView;
}
