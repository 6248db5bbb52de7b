/*
 * Enum with two values, Simple and FullHierarchy. Simple is the default value, zero.
 */
namespace Telerik.AI.SmartComponents.Extensions
{
    public enum ColumnInfoType
    {
        Simple,
        FullHierarchy
    }
}
