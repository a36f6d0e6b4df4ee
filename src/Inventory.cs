using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public List<string> items;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Keys are matched by exact string against collected item names.
    /// </summary>
    public bool FindKey(string key)
    {
        if (items.Contains (key))
        {
            return true;
        }
        return false;
    }
}
