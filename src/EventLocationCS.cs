/*
 * Holds four public transform arrays, for cameras, effects, end points and objects, with no
 * behaviour of its own.
 */
using UnityEngine;

public class EventLocationCS : MonoBehaviour {
	public Transform[] EventCamera;
	public Transform[] EventEffect;
	public Transform[] EventEnd;
	public Transform[] EventObject;
}
