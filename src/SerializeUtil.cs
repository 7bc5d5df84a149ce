/*
 * Writes and reads lists of strings or of byte-sized ints as an Int32 count followed by the items,
 * using PKMAKER. The get methods write a list into a buffer, and the set methods read one back and
 * append it to the given list without clearing it. The writer and reader of a pair must use the
 * same item type to stay in step.
 */
using System.Collections.Generic;

public class SerializeUtil
{
    public SerializeUtil()
    {
    }

    public static void getString(List<string> list, ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            PKMAKER.make_String(bBuffer, list[i]);
        }
    }

    public static void setString(List<string> list, ByteBuffer[] bBuffer)
    {
        int num = PKMAKER.get_Int32(bBuffer);

        for (int i = 0; i < num; i++)
        {
            string item = PKMAKER.get_String(bBuffer);
            list.Add(item);
        }
    }

    public static void getByte(List<int> list, ByteBuffer bBuffer)
    {
        PKMAKER.make_Int32(bBuffer, list.Count);
        for (int i = 0; i < list.Count; i++)
        {
            // Each int is written as a single byte field, and setByte reads it back with get_Byte.
            PKMAKER.make_Byte(bBuffer, list[i]);
        }
    }

    public static void setByte(List<int> list, ByteBuffer[] bBuffer)
    {
        int num = PKMAKER.get_Int32(bBuffer);

        for (int i = 0; i < num; i++)
        {
            int item = PKMAKER.get_Byte(bBuffer);
            list.Add(item);
        }
    }
}
