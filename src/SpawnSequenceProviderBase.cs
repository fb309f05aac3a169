/*
 * Base for components that choose the next prefab index for ObjectSpawner, where -1 means spawn
 * nothing this time.
 */
using UnityEngine;

public abstract class SpawnSequenceProviderBase : MonoBehaviour
{
    public abstract int GetNext();
}
