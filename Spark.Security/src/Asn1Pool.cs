/*
 * Hands out reusable Asn1 objects from a list that only grows: Get returns the object at a cursor
 * and advances it, and Reset rewinds the cursor so later Get calls return the same objects again,
 * still holding whatever state earlier users left in them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace Spark.Security
{
    public class Asn1Pool
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1Pool() : this(10, 10)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1Pool(int initial) : this(initial, 10)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1Pool(int initial, int increment)
        {
            objPool = new List<Asn1>(initial);
            for (int i = 0; i < initial; i++)
                objPool.Add(new Asn1());
            this.increment = increment;
            idxNext = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Reset()
        {
            idxNext = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Asn1 Get()
        {
            // When the cursor reaches the end, increment new objects are appended; with the
            // defaults, the eleventh Get grows the list from 10 to 20 and returns index 10.
            if (idxNext >= objPool.Count)
            {
                for (int i = 0; i < increment; i++)
                    objPool.Add(new Asn1());
            }
            return objPool[idxNext++];
        }

        List<Asn1> objPool;
        int idxNext;
        int increment;
    }
}
