/*
 * On each collision this waits Timet seconds, then spawns a copy of effect at every direct child's
 * position and rotation and destroys each copy after Destroytime seconds; each collision starts
 * its own separate wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Particlecreator : MonoBehaviour
{
    public GameObject effect;
    public float Timet;
    public float Destroytime;

    // Use this for initialization
    void Start()
    {
	
    }

    void OnCollisionEnter()
    {
        StartCoroutine(waitforblast());
    }

    IEnumerator waitforblast()
    {
        yield return new WaitForSeconds(Timet);
        foreach (Transform child in transform)
        {
            GameObject particle = (GameObject)Instantiate(effect, child.transform.position, child.transform.rotation);
            Destroy(particle, Destroytime);
        }
    }
}
