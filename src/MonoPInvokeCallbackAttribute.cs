using System;

// Offer an attribute to mark static methods
// called from within a native plugin.
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// The type argument is ignored; only the attribute's presence on a method matters.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type) { }
}
