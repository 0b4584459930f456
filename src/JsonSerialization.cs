/*
 * Helpers for subclasses that parse a value's string form into an int or a long.
 */
using LitJson;

public class JsonSerialization
{

    //不转义
    protected int getInt(object value)
    {
        return int.Parse(value.ToString());
    }

    protected long getLong(object value)
    {
        return long.Parse(value.ToString());
    }
}
