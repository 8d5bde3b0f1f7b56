/*
 * Serializable pair of 2D min and max corners for Inspector editing.
 */
using UnityEngine;

[System.Serializable]
public class Boundary  {

	
	public Vector2 min;
	public Vector2 max;

}
