/*
 * Provides a growable int list, a binary tree node carrying a flag and a 16-bit key, a pair of
 * such nodes, and a fixed lookup from selected integer codes to negative values.
 */
using System;

[System.Reflection.DefaultMember("Item")]
sealed class C12IntList
{
    private int[] items;

    private int count;

    public int GetCount()
    {
        return count;  
    }

    public int GetItem(int index)
    {
        return items[index];  
    }

    public C12IntList()
    {
        items = new int[16];  
    }

    public int Append(int value)
    {
        // When the backing array is full it doubles; from the initial 16 slots, the 17th append
        // grows it to 32 after copying existing items.
        if (count == items.Length) 
        {
            int[] grown = new int[count * 2];  
            Array.Copy(items, 0, grown, 0, count);  
            items = grown;  
        }  
        items[count] = value;  
        // Returns the slot index the value was stored at, then advances the count.
        return count++;  
    }

    public int[] ToArray()
    {
        // Copies only the used slots, so later appends leave the returned array unchanged.
        int[] result = new int[count];  
        Array.Copy(items, 0, result, 0, count);  
        return result;  
    }

}

sealed class TreeNode2
{
    internal bool isMarked;

    internal ushort key;

    internal TreeNode2 left;

    internal TreeNode2 right;
}

sealed class NodePair
{
    internal TreeNode2 first;

    internal TreeNode2 second;

    internal static int SelectCode(int code)
    {
        // Any code not listed maps to -1.
        switch (code) 
        { 
        case 71: 
            return -113; 
        case 73:
            return -29; 
        case 79:
            return -21; 
        case 80: 
            return -101; 
        case 82:
            return -107; 
        case 83:
            return -111; 
        case 86:
            return -115; 
        case 87:
            return -103; 
        case 89: 
            return -32; 
        case 90:
            return -30; 
        case 91: 
            return -26; 
        case 100:
            return -104; 
        default:
            return -1; 
        } 
    }
}
