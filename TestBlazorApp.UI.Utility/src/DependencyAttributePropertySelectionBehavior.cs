/*
 * Lets the container inject only those properties marked with DependencyAttribute. SelectProperty
 * returns true when the property carries at least one such attribute and ignores its type
 * argument.
 */
using SimpleInjector;
using SimpleInjector.Advanced;
using System;
using System.Linq;
using System.Reflection;

namespace TestBlazorApp.UI.Utility
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class DependencyAttribute : Attribute
    {
        public DependencyAttribute() { }
    }

    internal class DependencyAttributePropertySelectionBehavior : IPropertySelectionBehavior
    {
        public bool SelectProperty(Type type, PropertyInfo prop) => prop.GetCustomAttributes(typeof(DependencyAttribute)).Any();
    }
}
