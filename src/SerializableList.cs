/*
 * Reads and writes a count-prefixed list of ISerializableObject elements through PKMAKER. @set
 * reads an Int32 count and appends that many new elements, each filling itself from the same
 * buffers; existing items are kept. @get writes the count followed by each element.
 */
using System;
using System.Collections.Generic;

public class SerializableList<T> : List<T>, ISerializableObject where T : ISerializableObject, new()
{
    public SerializableList()
    {
    }

    public void @set(ByteBuffer[] bBuffer)
    {
        int a = 0;
        a = PKMAKER.get_Int32(bBuffer);
        for (int i = 0; i < a; i++)
        {
            T item;
            item = default(T);
            T t;
            // For value types default(T) is non-null and is used as is; for reference types it is
            // null, so new T() creates the element.
            if (item != null)
            {
                item = default(T);
                t = item;
            }
            else
            {
                t = new T();
            }
            item = t;
            item.@set(bBuffer);
            base.Add(item);
        }
    }

    public void @get(ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, base.Count);
        for (int i = 0; i < base.Count; i++)
        {
            base[i].@get(bBuffer);
        }
    }
}
