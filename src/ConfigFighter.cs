using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fighters, loaded from Resources/DataTable/ConfigFighter. A price of 0 marks a free fighter.
/// </summary>
public class ConfigFighter : ScriptableObject
{
    public List<Record> records;

    public class Record
    {
        public string name;
        public string image;
        public int unlock_price;
    }
}
