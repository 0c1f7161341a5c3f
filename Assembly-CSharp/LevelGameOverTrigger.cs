/*
 * Any collider entering this trigger loads the scene at build index 0, whatever the collider.
 */
using UnityEngine;

public class LevelGameOverTrigger : MonoBehaviour
{

	void OnTriggerEnter(Collider other)
	{
		Application.LoadLevel(0);
	}
}
