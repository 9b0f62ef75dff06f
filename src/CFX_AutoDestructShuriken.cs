/*
 * Polls its particle system every half second and, once it and its children have all finished,
 * deactivates or destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	private void OnEnable()
	{
		base.StartCoroutine("CheckIfAlive");
	}

	private IEnumerator CheckIfAlive()
	{
		for (;;)
		{
			yield return new WaitForSeconds(0.5f);
			if (!base.GetComponent<ParticleSystem>().IsAlive(true))
			{
				break;
			}
		}
		// Deactivating lets the object be enabled again, which restarts the polling through
		// OnEnable.
		if (this.OnlyDeactivate)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		yield break;
	}

	public bool OnlyDeactivate;
}
