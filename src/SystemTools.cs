/*
 * Integer helpers: the largest of three values, and an in-place ascending sort that returns the
 * same array.
 */
using System.Linq;
using UnityEngine;

public class SystemTools : MonoBehaviour
{


    public int BiggestNumber(int a, int b, int c)
    {
        return System.Math.Max(System.Math.Max(a, b), c);
    }


    public int[] SortArray(int[] pole)
    {
        System.Array.Sort(pole);

        return pole;
    }
}
