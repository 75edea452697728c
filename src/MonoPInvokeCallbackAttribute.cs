using System;

/// <summary>
/// Attribute used to annonate native callback methods that are called by mono. This is required if
/// the method is passed to native code using a function pointer and the il2cpp scripting backend is
/// used. For more information see:
/// https://docs.unity3d.com/Manual/PluginsForIOS.html
/// 
/// This attribute has the same effect as the MonoPInvokeCallbackAttribute provided by Unity. It is
/// defined in this namespace to avoid creating a hard dependency on the Unity provided
/// initialization script.
/// 
/// If there is a naming conflict with MonoPInvokeCallback you can comment out this definition (and
/// any other MonoPInvokeCallback definitions).
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    /// <summary>
    /// MonoPInvokeCallbackAttribute constructor.
    /// </summary>
    /// <param name="type">The class the attribute is being applied to.</param>
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
