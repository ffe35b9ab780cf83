/*
 * A lazily created singleton that holds a static lookup of Items by name.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using HarmonyLib;
using DM;
using Mod_Name;

namespace Mod_Name
{
    public class MyModItems : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// Static, so every instance shares it. Add throws on a duplicate or null name.
        /// </summary>
        private static Dictionary<string, Item> items = new Dictionary<string, Item>();
        private static MyModItems instance { get; set; }

        public static MyModItems GetInstance()
        {
            if (instance == null)
            {
                // The object is created on first use and kept across scene loads.
                instance = new UnityEngine.GameObject("MyModItems").AddComponent<MyModItems>();
                UnityEngine.Object.DontDestroyOnLoad(instance);
            }
            return instance;
        }

        public void AddItem(Item item)
        {
            items.Add(item.name, item);
        }

        public Item GetItem(string name)
        {
            // A name that isn't found returns a placeholder with a null name and kind Other, not
            // null.
            Item result = new Item() { name = null, Kind = Item.kind.Other };
            if (items.TryGetValue(name, out Item found)) result = found;
            return result;
        }
    }
}
