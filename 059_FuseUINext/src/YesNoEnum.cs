/*
 * A two-valued answer enum whose implicit values are Yes = 0 and No = 1, following declaration
 * order.
 */
namespace FuseUINext
{
    public enum YesNoEnum
    {
        Yes,
        No
    }
}
