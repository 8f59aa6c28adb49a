using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The stages, loaded from Resources/DataTable/ConfigBattleMap.
/// </summary>
public class ConfigBattleMap : ScriptableObject
{
    public List<Record> records;

    public class Record
    {
        public string name;
    }
}
