/*
 * Tracks mouse movement in screen pixels and decides when the power slider may move. LateUpdate
 * records the vertical movement since the last frame. Update raycasts from UICamera while the
 * button is held and sets sliderCanMove when the hit object is named SliderButton and the pointer
 * moved. Releasing the button clears both the flag and the movement.
 */
using System;
using UnityEngine;

[Serializable]
public class inputManager : MonoBehaviour
{
	public Camera UICamera;
	private Vector3 mouseDelta = new Vector3(0, 0, 0);
	private Vector3 mouseLastPos = new Vector3(0, 0, 0);
	private int pcMouseSensivity = 1;
	public void Start()
	{
	}
	public void Update()
	{
		// touchManager runs before LateUpdate, so it reads the movement measured in the previous
		// frame.
		touchManager();
	}
	public void LateUpdate()
	{
		// On the press frame the movement stays zero, so the slider cannot be grabbed until the
		// pointer moves at least pcMouseSensivity pixels vertically.
		if (Input.GetMouseButtonDown(0))
		{
			mouseLastPos = Input.mousePosition;
		}
		else
		{
			if (Input.GetMouseButton(0))
			{
				mouseDelta = (Input.mousePosition - mouseLastPos);
				mouseLastPos = Input.mousePosition;
			}
		}
		if (!Input.GetMouseButton(0))
		{
			diceSliderController.sliderCanMove = false;
			mouseDelta = new Vector3(0, 0, 0);
		}
	}
	public void OnMouseUp()
	{
		mouseDelta = new Vector3(0, 0, 0);
		mouseLastPos = new Vector3(0, 0, 0);
	}
	public void touchManager()
	{
		if (Input.GetMouseButton(0))
		{
			// The move threshold is one pixel of vertical movement per frame.
			if (!(Mathf.Abs(mouseDelta.y) < pcMouseSensivity))
			{
				RaycastHit hit = new RaycastHit();
				Ray sliderRay = UICamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(sliderRay, out hit))
				{
					string objectHitName = hit.transform.gameObject.name;
					if (objectHitName != null)
					{
						if (objectHitName == "SliderButton")
						{
							diceSliderController.sliderCanMove = true;
						}
					}
				}
			}
			if (!(Mathf.Abs(mouseDelta.y) >= pcMouseSensivity))
			{
				RaycastHit hit2 = new RaycastHit();
				Ray diceRay = UICamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(diceRay, out hit2))
				{
					string objectHitName = hit2.transform.gameObject.name;
					if (objectHitName != null)
					{
						if (objectHitName == "_tnt")
						{
						}
					}
				}
			}
		}
	}
}
