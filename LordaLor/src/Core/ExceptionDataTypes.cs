/*
 * Enumerations that grade an entry by kind and by priority.
 */
namespace LordaLor
{
    public enum ExceptionDataType
    {
        Exception,
        Warning,
        Information
    }

    public enum ExceptionDataPriorityType
    {
        Low,
        Normal,
        High
    }
}
