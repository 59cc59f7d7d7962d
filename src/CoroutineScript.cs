/*
 * Runs coroutines on behalf of callers: CreateCoroutine starts one on this component and returns
 * its handle, and DestroyCoroutine destroys the GameObject, which stops all of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Coroutine script.  协程脚本
/// </summary>
public class CoroutineScript : MonoBehaviour
{
	public Coroutine CreateCoroutine (IEnumerator routine)
	{
		return StartCoroutine (routine);
	}

	public void DestroyCoroutine ()
	{
		Destroy (gameObject);
	}
}
