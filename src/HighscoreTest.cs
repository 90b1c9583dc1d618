/*
 * Its Start coroutine only waits one second and then ends.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HighscoreTest : MonoBehaviour
{

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(1.0f);
    }
}
