/*
 * Serializable record pairing a scene object with horizontal padding and placement values.
 */
using UnityEngine;

[System.Serializable] public class Item
{
	public GameObject gObject;
	public float paddingLeft, paddingRight;
	public float EndCoordX { get; set; }
	public Vector3 Pos { get; set; }
}
