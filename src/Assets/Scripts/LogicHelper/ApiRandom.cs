/*
 * Random helpers built on UnityEngine.Random. GetRandom draws ints from an inclusive range, with
 * or without repeats. The list methods sample elements by drawing indexes. RandomOne makes a
 * weighted pick over RandomEnumObj entries.
 */
using System.Collections.Generic;

/// <summary>
/// 带权重的随机项:EnumType为枚举值,Weight为权重
/// </summary>
public class RandomEnumObj
{
	public int EnumType;
	public int Weight;

	public RandomEnumObj(int enumType, int weight)
	{
		EnumType = enumType;
		Weight = weight;
	}
}

/// <summary>
/// 随机
/// </summary>
public class ApiRandom
{
	/// <summary>
	/// 在[min,max]中随机count个数,repeat为false时不重复
	/// </summary>
	public static int[] GetRandom(int min, int max, int count, bool repeat)
	{
		List<int> pool = new List<int>();
		for (int i = min; i <= max; i++)
		{
			pool.Add(i);
		}
		// Without repeats, count is capped at the pool size, so GetRandom(1, 3, 5, false) returns
		// three values.
		if (!repeat && count > pool.Count)
		{
			count = pool.Count;
		}
		int[] result = new int[count];
		for (int i = 0; i < count; i++)
		{
			// The int overload of Range excludes its max, so index stays inside the shrinking
			// pool.
			int index = UnityEngine.Random.Range(0, pool.Count);
			result[i] = pool[index];
			if (!repeat)
			{
				pool.RemoveAt(index);
			}
		}
		return result;
	}

	public static List<T> GetRandomListFromList<T>(List<T> list, int count, bool repeat)
	{
		List<T> result = new List<T>();
		// Indexes 0 to Count-1 are drawn and then mapped back to elements, keeping GetRandom's
		// repeat rule.
		int[] indexArr = GetRandom(0, list.Count - 1, count, repeat);
		for (int i = 0; i < indexArr.Length; i++)
		{
			result.Add(list[indexArr[i]]);
		}
		return result;
	}

	public static T GetRandomOneFromList<T>(List<T> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	/// <summary>
	/// 按权重随机一项
	/// </summary>
	public static RandomEnumObj RandomOne(List<RandomEnumObj> list)
	{
		int total = 0;
		for (int i = 0; i < list.Count; i++)
		{
			total += list[i].Weight;
		}
		// Example: weights 1 and 3 give a total of 4. An r of 0 picks the first entry, and r from
		// 1 to 3 picks the second.
		int r = UnityEngine.Random.Range(0, total);
		for (int i = 0; i < list.Count; i++)
		{
			r -= list[i].Weight;
			if (r < 0)
			{
				return list[i];
			}
		}
		// Reached when no weight pushes r below zero, such as when all weights are 0.
		return list[list.Count - 1];
	}
}
