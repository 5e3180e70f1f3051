/*
 * Keeps health in one static field that starts at 100 and is never reset by a new Scene.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {
    public static float health = 100f;
}
