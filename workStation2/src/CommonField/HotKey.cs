/*
 * Declares HotKey as a class with no fields, methods or constructors.
 */
namespace workStation2.CommonField
{
    public class HotKey
    {
    }
}
