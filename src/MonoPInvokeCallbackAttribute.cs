using System;

/// <summary>
/// Added to methods that are called from native code via P/Invoke.
/// Properly configures methods for ahead of time (AOT) compilation on certain platforms.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// Initializes a new instance of the
    /// <see cref="MonoPInvokeCallbackAttribute"/> class.
    /// </summary>
    /// <param name="type">The type of delegate that is invoked back into the managed environment via
    /// the attached method.</param>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
