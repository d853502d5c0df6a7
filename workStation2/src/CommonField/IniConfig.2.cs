/*
 * Declares an IniConfig class that has no members.
 */
namespace workStation2.CommonField
{
    public class IniConfig
    {
        
    }
}
