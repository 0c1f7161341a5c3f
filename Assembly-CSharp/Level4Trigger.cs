/*
 * Any collider entering this trigger loads the scene at build index 4, whatever the collider.
 */
using UnityEngine;
using KGFUtils.Settings;

public class Level4Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		Application.LoadLevel(4);
	}
}
