/*
 * Holds an index, a distance and a name as one value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

struct casthit
{
	public int index;
	public float distance;
	public string name;
}
