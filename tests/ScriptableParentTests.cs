/*
 * Defines an Inventory parent and Item children the way a game would, then drives
 * ScriptableParentUtility through them. Instantiating a parent copies it and each of its children
 * and points the copies at the new parent, leaving the source and its list as they were. Deleting
 * removes a listed child and logs an error, with the parent as context, for a child that is not in
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CustomFramework.ScriptableParent;
using UnityEngine;
using Xunit;

public class ScriptableParentTests
{
    /// <summary>
    /// A parent and child pair as a game writes them.
    /// </summary>
    public class Inventory : ScriptableObject, IScriptableParent<Item>
    {
        public List<Item> Items = new List<Item>();

        public List<Item> GetAllScriptableChildren()
        {
            return Items;
        }

        public void SetAllScriptableChildren(List<Item> children)
        {
            Items = children;
        }

        public Item AddScriptableChild_Editor(Type t)
        {
            Item item = ScriptableObject.CreateInstance<Item>();
            // Each child learns its parent as soon as it is created, so Parent is set before any
            // copy is made.
            item.AfterCreation(this);
            Items.Add(item);
            return item;
        }

        public void DeleteScriptableChild_Editor(Item child)
        {
            // The list is passed by reference so that the utility can replace it as well as change
            // it.
            ScriptableParentUtility.DeleteScriptableChild(this, ref Items, child);
        }
    }

    public class Item : ScriptableObject, IScriptableChild<Inventory, Item>
    {
        public Inventory Parent;

        public void AfterCreation(Inventory parent)
        {
            Parent = parent;
        }

        public void AfterInstantiate(Inventory parent)
        {
            Parent = parent;
        }
    }

    private static Inventory CreateInventory(params string[] itemNames)
    {
        Inventory inventory = ScriptableObject.CreateInstance<Inventory>();
        inventory.name = "Inventory";

        foreach (string itemName in itemNames)
        {
            inventory.AddScriptableChild_Editor(typeof(Item)).name = itemName;
        }

        return inventory;
    }

    [Fact]
    public void InstantiatesParentWithCopiesOfChildren()
    {
        Inventory source = CreateInventory("Sword", "Shield");
        Item[] sourceItems = source.Items.ToArray();

        Inventory copy = ScriptableParentUtility.InstantiateScriptableParent<Inventory, Item>(source);

        Assert.Equal("Inventory(Clone)", copy.name);
        Assert.Equal(new[] { "Sword(Clone)", "Shield(Clone)" }, copy.Items.Select(item => item.name));
        // Each copied child points to the copied parent, not to the source.
        Assert.All(copy.Items, item => Assert.Same(copy, item.Parent));
        // The source keeps the same item instances, in the same order.
        Assert.Equal(sourceItems, source.Items);
        Assert.All(source.Items, item => Assert.Same(source, item.Parent));
    }

    [Fact]
    public void DeletesChildAndLogsOneNotInList()
    {
        Inventory inventory = CreateInventory("Sword");
        Item sword = inventory.Items[0];
        // The stray item belongs to another inventory, so it is not in this one's list.
        Item stray = CreateInventory("Stray").Items[0];

        using LogRecorder log = new LogRecorder();
        inventory.DeleteScriptableChild_Editor(sword);
        inventory.DeleteScriptableChild_Editor(stray);

        Assert.Empty(inventory.Items);
        // The first delete succeeds silently; only the stray one is logged.
        Assert.Equal(new[] { "Error: Child Stray to be removed was not part of parent Inventory" }, log.Messages);
        Assert.Same(inventory, log.Contexts.Single());
    }
}
