using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A basic, generic, implementation of Priority Queues based on binary heaps. These queues maintain a partial ordering
/// of the elements such that the smallest element is always in the first position. The ordering is calculated using the
/// generic type's IComparable implementation.
/// </summary>
/// <typeparam name="T">The type of elements the queue will hold, must implement IComparable.</typeparam>
public class PriorityQueue<T> where T : IComparable<T> {
    /// <summary>
    /// A binary min-heap kept in an array: the children of index i sit at 2i+1 and 2i+2, and the
    /// parent of i at (i-1)/2. For example, index 4 has parent 1.
    /// </summary>
    private List<T> data;

    public PriorityQueue() {
        this.data = new List<T>();
    }

    /// <summary>
    /// Adds the item at the end, then sifts it up until its parent is not greater. This takes O(log
    /// n) swaps.
    /// </summary>
    public void Enqueue( T item ) {
        data.Add( item );
        int ci = data.Count - 1;
        while ( ci > 0 ) {
            int pi = ( ci - 1 ) / 2;
            // Stops when the item is equal to its parent, so equal priorities are not swapped and
            // the sift ends early. Equal items still leave in no fixed order.
            if ( data[ ci ].CompareTo( data[ pi ] ) >= 0 ) {
                break;
            }

            T tmp = data[ ci ];
            data[ ci ] = data[ pi ];
            data[ pi ] = tmp;
            ci = pi;
        }
    }

    /// <summary>
    /// Removes and returns the smallest item. An empty queue throws, because data[0] does not
    /// exist.
    /// </summary>
    public T Dequeue() {
        int li = data.Count - 1;
        T frontItem = data[ 0 ];
        // The last item moves into the root, and then the list shrinks. With one item, the root
        // overwrites itself and is then removed, which leaves the list empty.
        data[ 0 ] = data[ li ];
        data.RemoveAt( li );

        // After RemoveAt, li becomes the new last index, and the sift-down below must stay within
        // it.
        --li;
        int pi = 0;
        while ( true ) {
            int ci = pi * 2 + 1;
            if ( ci > li) {
                break;
            }

            int rc = ci + 1;
            // Picks the smaller child, so the parent that moves up stays no greater than its
            // sibling.
            if ( rc <= li && data[ rc ].CompareTo( data[ ci ] ) < 0 ) {
                ci = rc;
            }

            if ( data[ pi ].CompareTo( data[ ci ] ) <= 0) {
                break;
            }

            T tmp = data[ pi ];
            data[ pi ] = data[ ci ];
            data[ ci ] = tmp;
            pi = ci;
        }

        return frontItem;
    }

    /// <summary>
    /// Returns the smallest item without removing it. An empty queue throws.
    /// </summary>
    public T Peek() {
        T frontItem = data[ 0 ];
        return frontItem;
    }

    public int Count {
        get {
            return data.Count;
        }
    }

    public override string ToString() {
        string s = "";
        for ( int i = 0; i < data.Count; ++i ) {
            s += data[ i ].ToString() + " ";
        }

        s += "count = " + data.Count;
        return s;
    }

    /// <summary>
    /// A slow debug check that every parent is no greater than its children. It takes O(n) time.
    /// </summary>
    public bool IsConsistent() {
        // Is the heap property true for all data?
        if ( data.Count == 0)
        {
            return true;
        }

        int li = data.Count - 1; // Last index
        for ( int pi = 0; pi < data.Count; ++pi ) { // Each parent index
            int lci = 2 * pi + 1; // Left child index
            int rci = 2 * pi + 2; // Right child index
            
            if ( lci <= li && data[ pi ].CompareTo( data[ lci ] ) > 0) {
                    return false;
            }

            if ( rci <= li && data[ pi ].CompareTo( data[ rci ] ) > 0) {
                    return false;
            }
        }

        return true;
    }
}
