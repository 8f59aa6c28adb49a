/*
 * Holds a total counter, per-name instance counts and a list of name/count pairs.
 */
using System.Collections.Generic;

public class LeakCounter {
  public int allCounters;
  public Dictionary<string, int> objectInstances = new Dictionary<string, int>();
  public List<KeyValuePair<string, int>> sortedObjectInstances;
}
