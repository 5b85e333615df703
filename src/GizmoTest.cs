using UnityEngine;

/// <summary>
/// Holds two scene references and does nothing at start.
/// </summary>
public class GizmoTest : MonoBehaviour {

    public GameObject target;
    public GameObject camera;

	// Use this for initialization
	void Start () {
	}
}
