/*
 * Empty marker that the reward animations look up as their flight destination.
 */
using UnityEngine;

public class FinalPosition : MonoBehaviour {
}
