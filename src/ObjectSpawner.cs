/*
 * Periodically instantiates prefabs inside its box collider and tracks them as children until they
 * are removed. Update builds up a randomized timer while spawning is enabled. Each spawn asks
 * spawnSP for a prefab index, places the copy at the spawner or at a random point within the box
 * bounds, and attaches a SpawnItem owned by this spawner. SpawnItem.DestroySelf calls back into
 * Remove, which frees a slot under max_spawn_num.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof (BoxCollider))]
public class ObjectSpawner : MonoBehaviour {

	public GameObject[] prefabs;

	public float mSpawnTime = 0.5f;
	public float mInterval = 0.1f;

    /// <summary>
    /// 缓存内存中最多同时存在的item个数.
    /// 目前的max_spawn_num是从prefab个param的。
    /// </summary>
	public int max_spawn_num = 20;     

	/// <summary>
	/// Live items, counted against max_spawn_num and walked by ForEach.
	/// </summary>
	private List<GameObject> mSpawnItems = new List<GameObject>();
	private System.Action<GameObject> onSpawnItem;

	private BoxCollider bc;
	private bool mEnableSpawn;
	/// <summary>
	/// Accumulated time toward the next spawn, compared with spawnSpace.
	/// </summary>
	private float mTimer=0f;

	public float spawnSpace;
	public SpawnSequenceProviderBase spawnSP;

	public bool spawnRandomX = false;
	public bool spawnRandomY = false;
	public bool spawnRandomZ = false;

	// Use this for initialization
	void Start () {

		Component_Init ();
	}

	void Component_Init()
	{
		bc = this.GetComponent<BoxCollider> ();
	}

	// Update is called once per frame
	void Update () {

		UpdateBackgroundObjSpawn ();
	}

	void UpdateBackgroundObjSpawn()
	{
		if (mEnableSpawn == false) 
		{
			return;
		}

		// Each frame adds its duration plus up to mInterval extra. At 60 fps with mInterval 0.1
		// and spawnSpace 1, each step adds about 0.017 to 0.117, so a spawn comes roughly every 9
		// to 60 frames.
		mTimer += Time.deltaTime + Random.value * mInterval;
		if (mTimer > spawnSpace) 
		{
			// Resetting to zero drops any overshoot past spawnSpace.
			mTimer = 0f;

			SpawnNext ();
		}
	}

	public void EnableSpawn (bool isEnable)
	{
		mEnableSpawn = isEnable;
	}

	public void SpawnNext()
	{
		int prefabIndex = spawnSP.GetNext ();

        // -1 from the provider means no item this time, so the tick is used up without spawning.
        if (prefabIndex == -1) 
		{
			return;
		}

		Spawn (prefabs [prefabIndex]);
	}

	/// <summary>
	/// prefabIndex must be a valid index into prefabs.
	/// </summary>
	public void Spawn(int prefabIndex)
	{
		Spawn (prefabs [prefabIndex]);
	}

	private void Spawn(GameObject prefab)
	{
		// At the cap the spawn is dropped, not queued.
		if (mSpawnItems.Count >= max_spawn_num) 
		{
			return;
        }

		Vector3 origPos = this.gameObject.transform.position;

		float spawnX = origPos.x;
		if (spawnRandomX)
		{
			float leftSideX = bc.bounds.min.x;
			float rightSideX = bc.bounds.max.x;
			// Lerp with a random factor picks a uniform point between the box's min and max on
			// this axis. An axis left unrandomized keeps the spawner's own coordinate.
			spawnX = Mathf.Lerp (leftSideX, rightSideX, Random.value);
		}
		float spawnY = origPos.y;
		if (spawnRandomY)
		{
			float leftSideY = bc.bounds.min.y;
			float rightSideY = bc.bounds.max.y;
			spawnY = Mathf.Lerp (leftSideY, rightSideY, Random.value);
		}
		float spawnZ = origPos.z;
		if (spawnRandomZ) 
		{
			float leftSideZ = bc.bounds.min.z;
			float rightSideZ = bc.bounds.max.z;
			spawnZ = Mathf.Lerp (leftSideZ, rightSideZ, Random.value);
		}

		var newItemGO = (GameObject)Instantiate (prefab);
		newItemGO.transform.parent = this.gameObject.transform;
		newItemGO.transform.localScale = Vector3.one;
		newItemGO.transform.position = new Vector3 (spawnX, spawnY, spawnZ);

		// The SpawnItem links the copy back here so its DestroySelf can reach Remove.
		newItemGO.AddComponent<SpawnItem> ().SetOwner (this);

		mSpawnItems.Add (newItemGO);

        if (onSpawnItem!=null)
        {
            onSpawnItem(newItemGO);
        }
    }

    public void SetOnSpawn(System.Action<GameObject> spawnAction)
    {
        onSpawnItem = spawnAction;
    }

    /// <summary>
    /// Both ForEach overloads walk the live list. Callbacks must not call Remove or RemoveAll,
    /// since that changes the list during enumeration.
    /// </summary>
    public void ForEach(System.Action<GameObject> action)
    {
        foreach(GameObject item in mSpawnItems)
        {
            action.Invoke(item);
        }
    }

    /// <summary>
    /// Items without a component of type T are skipped.
    /// </summary>
    public void ForEach<T>(System.Action<T> action)
        where T : MonoBehaviour
    {
        foreach(GameObject item in mSpawnItems)
        {
            T t;
            if((t=item.GetComponent<T>()) != null)
            {
                action.Invoke(t);
            }
        }
    }

    public void Remove(GameObject item)
    {
        if (mSpawnItems.Contains(item))
        {
            mSpawnItems.Remove(item);
        }

        // The object is destroyed even when it is not tracked here.
        Destroy(item);
    }

    /// <summary>
    /// Objects are destroyed directly, so SpawnItem destroy handlers do not run for them.
    /// </summary>
    public void RemoveAll()
    {
        foreach(GameObject item in mSpawnItems)
        {
            Destroy(item);
        }

        mSpawnItems.Clear();
    }

    public bool IsSpawnEnabled { get { return mEnableSpawn; } }
}
