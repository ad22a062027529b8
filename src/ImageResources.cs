using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode]
internal class ImageResources
{
    private static ResourceManager resourceMan;

    private static CultureInfo resourceCulture;

    internal ImageResources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        get
        {
            if (resourceMan == null)
            {
                resourceMan = CreateResourceManager("_5BVEPJZUgnBAE1WV8HlDFYbRtKV", GetAssembly(GetTypeFromHandle(typeof(ImageResources).TypeHandle)));
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get
        {
            return resourceCulture;
        }
        set
        {
            resourceCulture = value;
        }
    }

    internal static Bitmap ConnectingIcon => (Bitmap)GetResourceObject(ResourceManager, "iconConnecting", resourceCulture);

    internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
        return Type.GetTypeFromHandle(handle);
    }

    internal static Assembly GetAssembly(Type type)
    {
        return type.Assembly;
    }

    internal static ResourceManager CreateResourceManager(string baseName, Assembly assembly)
    {
        return new ResourceManager(baseName, assembly);
    }

    internal static object GetResourceObject(ResourceManager rm, string name, CultureInfo culture)
    {
        return rm.GetObject(name, culture);
    }
}
