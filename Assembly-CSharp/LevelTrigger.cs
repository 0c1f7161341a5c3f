/*
 * Any collider entering this trigger loads the scene at build index 1, whatever the collider.
 */
using UnityEngine;

public class LevelTrigger : MonoBehaviour
{

	void OnTriggerEnter(Collider other)
	{
		Application.LoadLevel(1);
	}
}
