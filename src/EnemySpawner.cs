/*
 * An empty behaviour; its only state is the enabled flag it inherits.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {
}
