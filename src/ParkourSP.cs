/*
 * Supplies ObjectSpawner with a random stream of obstacle indices or NO_ITEM, drawn from a buffer
 * of cycleLength entries that is refilled once it runs out. Start must run before GetNext, since
 * it creates the buffer.
 */
using UnityEngine;

public class ParkourSP : SpawnSequenceProviderBase 
{
	public const int NO_ITEM = -1;

    /// <summary>
    /// 障碍物种类.
    /// </summary>
	public int numObstacles = 2;
    /// <summary>
    /// 障碍物出现的几率.
    /// </summary>
	public float chanceObstacle = 0.3f;
    /// <summary>
    /// 采用一个cycle的方法来缓存sequence. 也许实际的spawn顺序和sequence中的不会完全一样.
    /// </summary>
	public int cycleLength = 16;
    /// <summary>
    /// 缓存sequence
    /// </summary>
	private int[] sequenceBuff;
    /// <summary>
    /// 当前sequence执行到的index
    /// </summary>
	private int currentSequenceIndex=0;

	void Start () 
	{
		// cycleLength is read only here; later changes do not resize the buffer.
		sequenceBuff = new int[cycleLength];

		GenerateSequenceBuff ();
	}

	void Update () 
	{
	}

	public override int GetNext ()
	{
        return GetNextObjstacle();
	}

	private int GetNextObjstacle()
	{
		// The index moves before it is read, so slot 0 of the first buffer is never returned. With
		// 16 slots, calls 1 to 15 return slots 1 to 15, and call 16 refills the buffer and returns
		// the new slot 0.
		currentSequenceIndex++;

		if (currentSequenceIndex > sequenceBuff.Length - 1) 
		{
			GenerateSequenceBuff ();
			currentSequenceIndex = 0;
		}

		return sequenceBuff [currentSequenceIndex];
	}

	private void GenerateSequenceBuff()
	{		
		string sequncePrint = string.Empty;
		for (int i = 0; i < sequenceBuff.Length; i++) 
		{
			// Random.value above 1 - 0.3 = 0.7 gives an obstacle about 30% of the time.
			bool getObstacle = Random.value > 1f-chanceObstacle;

			int value;
			if (getObstacle) 
			{
                //得到[0,numObstacles-1]之间的数,如果numObstacles=2的话,障碍物编号就是0和1.
				value = Random.Range (0, numObstacles);
			}
			else 
			{
				value = NO_ITEM;
			}

			sequenceBuff [i] = value;

			sequncePrint += value.ToString () + ",";
		}
	}
}
