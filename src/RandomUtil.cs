/*
 * Picks random items from lists of RandomObject by weight. A single draw walks the cumulative
 * weights. A draw of several items ranks each one by its weight plus a random offset from a
 * generator seeded by a cryptographic source.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;

public class RandomUtil {
    public static T GetOneRandomItem<T>(List<T> list) where T : RandomObject
    {
        int weightTotal = 0;
        List<T> originalList = new List<T>();
        for (int i = 0; i < list.Count; i++)
        {
            // Zero-weight items can never be drawn, and if every weight is zero, default(T) is
            // returned.
            if (list[i].GetWeight() == 0) continue;
            weightTotal += list[i].GetWeight();
            originalList.Add(list[i]);
        }
        if (originalList.Count == 0)
        {
            return default(T);
        }
        else if (originalList.Count == 1)
        {
            return originalList[0];
        }
        // Example: weights 3 and 1 give a total of 4, so a roll of 1 to 3 picks the first item and
        // a roll of 4 picks the second.
        int rnd = Random.Range(1, weightTotal + 1);
        for (int i = 0; i < originalList.Count; ++i)
        {
            if (rnd <= originalList[i].GetWeight())
            {
                return originalList[i];
            }
            rnd -= originalList[i].GetWeight();
        }
        return originalList[originalList.Count - 1];
    }

    public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
    {
        // Returns the input list itself, not a copy, when it is null, when count is not positive,
        // or when count reaches the list size.
        if (null == list || list.Count <= count || count <= 0) return list;
        if (count == 1)
        {
            List<T> temporaryList = new List<T>();
            temporaryList.Add(GetOneRandomItem(list));
            return temporaryList;
        }
        int WeightTotal = 0;
        for (int i = 0; i < list.Count; i++)
        {
            WeightTotal += list[i].GetWeight();
        }

        System.Random rnd = new System.Random(GetRandomSeed());
        List<KeyValuePair<int, int>> DictionaryList = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < list.Count; i++)
        {
            // Offsets range from 0 to WeightTotal-1, so heavier items tend to rank higher but any
            // item can win. With weights 5 and 1 the scores range over 5 to 10 and 1 to 6.
            int weight = list[i].GetWeight() + rnd.Next(0, WeightTotal);
            DictionaryList.Add(new KeyValuePair<int, int>(i, weight));
        }
        DictionaryList.Sort((kvp1, kvp2) => kvp2.Value - kvp1.Value);
        List<T> retList = new List<T>();
        for (int i = 0; i < count; i++)
        {
            T item = list[DictionaryList[i].Key];
            retList.Add(item);
        }
        return retList;
    }

    private static int GetRandomSeed()
    {
        byte[] bytes = new byte[4]; 
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return System.BitConverter.ToInt32(bytes, 0); 
    }

}
