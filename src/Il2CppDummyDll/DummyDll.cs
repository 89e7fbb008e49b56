/*
 * Four attribute classes, each allowed on any target, that only hold the strings given as named
 * arguments. This FieldOffsetAttribute is its own type, not the interop one, so it does not change
 * where the runtime stores a field.
 */
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class AttributeAttribute : Attribute
    {
        public AttributeAttribute() { }
        public string Name;
        public string RVA;
        public string Offset;
    }
    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public TokenAttribute() { }
        public string Token;
    }
    [AttributeUsage(AttributeTargets.All)]
    public class FieldOffsetAttribute : Attribute
    {
        public FieldOffsetAttribute() { }
        public string Offset;
    }
    [AttributeUsage(AttributeTargets.All)]
    public class AddressAttribute : Attribute
    {
        public AddressAttribute() { }
        public string RVA;
        public string Offset;
        public string VA;
    }
}
