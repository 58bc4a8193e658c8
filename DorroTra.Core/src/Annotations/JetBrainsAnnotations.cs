using System;

namespace DorroTra.Core.Annotations
{
    /// <summary>
    /// Stands in for JetBrains.Annotations (ReSharper code annotations): the value may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Field | AttributeTargets.Delegate | AttributeTargets.Event)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Stands in for JetBrains.Annotations (ReSharper code annotations): the value is never null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Field | AttributeTargets.Delegate | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
