/*
 * Kinds of JSON container node: an array or an object.
 */
using System;

namespace SimpleJSON
{
    public enum JSONContainerType
    {
        Array,
        Object
    }
}
