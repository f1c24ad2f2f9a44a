/*
 * Holds a serializable list of entries, each pairing a win flag with a level number.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DataBaseClass  {
    public List<DataBase> data = new List<DataBase>();
    [System.Serializable]
    public class DataBase
    {
         public bool win;
         public int level;

    }
}
