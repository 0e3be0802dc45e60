/*
 * Stores a per-object colour, white by default, for other code to read.
 */
using UnityEngine;

public class BloomObject : MonoBehaviour {

	public Color BloomColor = Color.white;

}
