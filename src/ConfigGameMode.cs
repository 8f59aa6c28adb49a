using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One record per mode and difficulty (id = difficulty * 4 + mode), loaded from
/// Resources/DataTable/ConfigGameMode.
/// </summary>
public class ConfigGameMode : ScriptableObject
{
    public List<Record> records;

    public class Record
    {
        public int id;
        public string name;
        public string trainer_img;
        public string rule;
        public int reward;
    }

    public Record GetRecord(int id)
    {
        return records.Find(record => record.id == id);
    }
}
