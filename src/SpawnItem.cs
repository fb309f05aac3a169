/*
 * Marks an object as made by an ObjectSpawner and lets it remove itself once. DestroySelf runs the
 * subscribed handlers and then asks the owner to remove and destroy the object.
 */
using UnityEngine;
using System;

public class SpawnItem : MonoBehaviour 
{
    /// <summary>
    /// 这个Item的Owner
    /// </summary>
    private ObjectSpawner owner;

    public ObjectSpawner Owner { get { return this.owner; } }

    private bool destroyFlag = false;

    private Action<SpawnItem> destroySelfHandlers;

    public event Action<SpawnItem> onDestroySelfEvent
    {
        add { destroySelfHandlers += value; }
        remove { destroySelfHandlers -= value; }
    }

    /// <summary>
    /// The owner must be set before DestroySelf. ObjectSpawner does this when it adds the
    /// component.
    /// </summary>
    public void SetOwner(ObjectSpawner spawner)
    {
        owner = spawner;
    }

    public void DestroySelf()
    {
        // Later calls return at once, so handlers and removal run only once.
        if (destroyFlag)
        {
            return;
        }

        destroyFlag = true;

        if (destroySelfHandlers != null)
        {
            // A handler's exception is logged, so owner removal still happens.
            try
            {
                destroySelfHandlers(this);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        owner.Remove(gameObject);
    }
}
