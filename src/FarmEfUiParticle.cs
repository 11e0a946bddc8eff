/*
 * A MonoBehaviour that only holds a public reference to one particle GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmEfUiParticle : MonoBehaviour {

	public GameObject particle_go;
}
