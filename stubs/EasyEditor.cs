// Stand-in for the EasyEditor asset package: the attribute that marks methods as inspector buttons.
using System;

namespace EasyEditor
{
    [AttributeUsage(AttributeTargets.Method)]
    public class InspectorAttribute : Attribute { }
}
