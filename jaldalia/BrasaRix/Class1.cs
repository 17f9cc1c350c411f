/*
 * Declares one empty public class, which has no fields, methods or behavior.
 */
namespace BrasaRix
{
    public class Class1
    { 
    }
}
