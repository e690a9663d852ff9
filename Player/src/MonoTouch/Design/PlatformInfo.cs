/*
 * Extension methods that report every property and every type as available on the host platform.
 */
using System;
using System.Reflection;

namespace MonoTouch.Design
{
    public static class PlatformInfo
    {
        public static bool IsAvailableOnHostPlatform (this PropertyInfo info)
        {
            return true;
        }

        public static bool IsAvailableOnHostPlatform (this Type info)
        {
            return true;
        }
    }
}
