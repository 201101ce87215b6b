/*
 * Growable list of ints that starts at 16 slots and doubles its capacity when full; ToArray
 * returns a copy trimmed to Count.
 */
using System;

internal sealed class IntList {
    private int[] items;
    private int count;
    public int Count() {
        return this.count;
    }
    public int GetAt(int index) {
        return this.items[index];
    }
    public IntList() {
        this.items = new int[16];
    }
    /// <summary>
    /// Returns the new value's index, which equals Count before the call.
    /// </summary>
    public int Add(int value) {
        if (this.count == this.items.Length) {
            int[] grown = new int[this.count * 2];
            System.Array.Copy(this.items, 0, grown, 0, this.count);
            this.items = grown;
        }
        this.items[this.count] = value;
        return this.count++;
    }
    public int[] ToArray() {
        int[] result = new int[this.count];
        System.Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}
