/*
 * Any collider entering this trigger loads the scene at build index 2, whatever the collider.
 */
using UnityEngine;
using KGFUtils.Settings;

public class Level2Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		Application.LoadLevel(2);
	}
}
