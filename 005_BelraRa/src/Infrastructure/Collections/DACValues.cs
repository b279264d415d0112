/*
 * Wraps a FixedConcurrentQueue of bytes created with capacity DEFAULT_SIZE (5), exposing Add,
 * Count and enumeration so that DACSerializer can store and copy the values.
 */
using Belrador.Common.Collections;
using System.Collections;
using System.Collections.Generic;

namespace BelraRa.Infrastructure.Collections;

public class DACValues : IEnumerable<byte>
{
    const int DEFAULT_SIZE = 5;

    private FixedConcurrentQueue<byte> _Collection;
    public DACValues()
    {
        _Collection = new FixedConcurrentQueue<byte>(DEFAULT_SIZE);
    }

    public DACValues(DACValues collection)
    {
        // A null source throws NullReferenceException here. An empty source gets a fresh queue
        // instead of a copy, and copies keep capacity DEFAULT_SIZE whatever the source holds.
        if (collection.Count == default)
            _Collection = new FixedConcurrentQueue<byte>(DEFAULT_SIZE);
        else
            _Collection = new FixedConcurrentQueue<byte>(collection._Collection, DEFAULT_SIZE);
    }

    public int Count
        => _Collection.Count;

    public void Add(byte value)
        => _Collection.Enqueue(value);    

    public IEnumerator<byte> GetEnumerator()
        => _Collection.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator()
        => _Collection.GetEnumerator();

    public void SetDefaults()
    {
        // Enqueues five zero bytes through Add.
        for(int i = 0; i < DEFAULT_SIZE; i++)
        {
            Add(default);
        }
    }
}
