/*
 * Sets the hit flag on the second material of the first child skinned mesh and clears it 0.2
 * seconds later.
 */
using UnityEngine;

public class Hit : MonoBehaviour {

	public void doHit () 
	{
        SkinnedMeshRenderer smr = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();

        Material tmpmat = smr.materials[1];

        tmpmat.SetFloat("_IsHit", 1);

        // Cancels any pending reset, so repeated hits extend the flag.
        CancelInvoke("reset");
        Invoke ("reset", 0.2f);

	}

	void reset()
	{

        SkinnedMeshRenderer smr = this.gameObject.GetComponentInChildren<SkinnedMeshRenderer>();

        Material tmpmat = smr.materials[1];
        tmpmat.SetFloat ("_IsHit", 0);

	}

	void Update () 
	{
	}
}
