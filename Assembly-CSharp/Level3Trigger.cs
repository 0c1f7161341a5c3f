/*
 * Any collider entering this trigger loads the scene at build index 3, whatever the collider.
 */
using UnityEngine;
using KGFUtils.Settings;

public class Level3Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		Application.LoadLevel(3);
	}
}
